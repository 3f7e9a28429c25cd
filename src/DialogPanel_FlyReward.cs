/*
 * A modal prompt for the flying-gift reward. ShowInfo fills the text after a 0.1 s delay and opens
 * the panel. It then shows either a single OK button (tip mode) or yes/no buttons, and stores the
 * matching callbacks. Each button handler runs its stored callback once, clears it and closes the
 * panel. Open sets TimeManager.scale to 0, and it stays 0 until Close sets it back to 1. A message
 * containing "No Ad Available" switches the panel to the no-ad look.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class DialogPanel_FlyReward : MonoBehaviour {

    public Text info;
    public GameObject ok;
    public GameObject yes;
    public GameObject no;
    public GameObject closeButton;
    public Image noADImage;
    public Sprite noADSprite;
    public Sprite nomalSprite;
    /// <summary>
    /// 为了方便管理，客户端定制的一些方法可以存放在方便查看的地方.
    /// 方法赋值由 ShowInfo 函数控制.
    /// </summary>
    #region OK Function
    public System.Action OKFunction;
    public System.Action WatchAdSucceedFunction;
    public System.Action NoAdFunction;
    #endregion
    #region No Function
    public System.Action NoFunction;
    #endregion

    public void OnOK()
    {
        if(null != OKFunction)
        {
            OKFunction();
            // Cleared after use so a repeated press cannot run it again, and neither can a later
            // tip-mode show that does not reassign it.
            OKFunction = null;
        }
        Close();
    }
    public void OnWatchAdSucceed()
    {
        if (null != WatchAdSucceedFunction)
        {
            WatchAdSucceedFunction();
            WatchAdSucceedFunction = null;
        }
        Close();
    }
    public void OnNoAD()
    {
        if (null != NoAdFunction)
        {
            NoAdFunction();
            NoAdFunction = null;
        }
        Close();
    }
    public void OnNo()
    {
        if(null != NoFunction)
        {
            NoFunction();
            NoFunction = null;
        }
        Close();
    }

    public void Open()
    {
        gameObject.SetActive(true);
        UITween.SetTweenHide("DialogPanel");
        UITween.ShowTween("DialogPanel");
        TimeManager.scale = 0;
    }
    public void Close()
    {
        TimeManager.scale = 1;
        gameObject.SetActive(false);
    }
    public void ShowInfo(string _info, System.Action _OKFunction = null, 
                         bool isTip = true, 
                         System.Action _WatchAdSucceedFunction = null, 
                         System.Action _NoAdFunction = null, 
                         System.Action _NoFunction = null)
    {
        //【通过是否包含某个字符来判断视频是否准备好】的方式必须根据实际的信息来改，可能产生的bug比较多。
        DOVirtual.DelayedCall(0.1f, () =>
        {
            // Everything below runs 0.1 s later through DOTween. So a handler that calls ShowInfo
            // and then Close, as OnNoAD does with FlyRewardControl.OnNoAD, gets the new panel
            // shown after the Close rather than hidden by it.
            Debug.Log(_info);
            info.text = _info;
            Open();
            // Tip mode stores only OKFunction and ignores the three ad callbacks; the other mode
            // ignores _OKFunction and shows yes/no instead of OK.
            if (isTip)
            {
                this.OKFunction = _OKFunction;
                ok.SetActive(true);
                yes.SetActive(false);
                no.SetActive(false);
            }
            else
            {
                this.WatchAdSucceedFunction = _WatchAdSucceedFunction;
                this.NoAdFunction = _NoAdFunction;
                this.NoFunction = _NoFunction;
                ok.SetActive(false);
                yes.SetActive(true);
                no.SetActive(true);
            }
            // The substring must match the text callers pass: FlyRewardControl.OnNoAD's message
            // begins with it, while the gift click prompt does not.
            if (_info.Contains("No Ad Available"))
            {
                SetNoAdTip();
            }
            else
            {
                SetHaveAdTip();
            }
        });
    }

    public void SetNoAdTip()
    {
        // No-ad look: the text and close button are hidden and noADImage shows noADSprite, resized
        // to that sprite by SetNativeSize.
        info.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
        noADImage.overrideSprite = noADSprite;
        noADImage.SetNativeSize();
    }

    public void SetHaveAdTip()
    {
        info.gameObject.SetActive(true);
        closeButton.gameObject.SetActive(true);
        noADImage.overrideSprite = nomalSprite;
        noADImage.SetNativeSize();
    }

}
