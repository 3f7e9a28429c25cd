/*
 * Remove-ads button that greys itself at start when `isAdmobInterstitialOpen` is false. On pointer
 * up, with the flag set, it pushes the shop panel, then plays the "Shopmove" tween in in-game
 * scenes or posts "SetAllUnchoosed" elsewhere.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using milaTor.Widget;

public class RemoveAdButton : MonoBehaviour,
IPointerUpHandler
{

	// Use this for initialization
	void Start () {
	    if (!SDKManager.Instance().isAdmobInterstitialOpen)
	    {
	        // Only the tint changes; the button still receives pointer events.
	        GetComponent<Image>().color = new Color(0.5f,0.5f,0.5f,1.0f);
	    }
	}

    public void OnPointerUp(PointerEventData eventData)
    {
        if (SDKManager.Instance().isAdmobInterstitialOpen)
        {
            if (Application.loadedLevelName.Contains("ingame"))
            {
                wSingleton<WidgetManager>.Instance.Push(WidgetName.ShopPanle, true, false, false, false);
                UITween.ShowTween("Shopmove");
            }
            else
            {
                wSingleton<WidgetManager>.Instance.Push(WidgetName.ShopPanle, true, false, false, false);
                NotificationCenter.DefaultCenter.PostNotification(this, "SetAllUnchoosed");
            }
        }
        // The analytics event is logged on every release, whether or not the shop opened.
        GoogleAnalyticsV4.instance.LogEvent(">>Scene:" + Application.loadedLevelName + ">>RemoveAds",
                    Application.loadedLevelName ,
                    " Count:",
                    0);
    }

}
