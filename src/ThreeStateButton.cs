/*
 * Selection and red-dot state for a UI button: SetChoosed shows the selected image and hides the
 * red dot while chosen, and can fade the button's Image.
 */
using UnityEngine;

public class ThreeStateButton : MonoBehaviour
{
    public UnityEngine.UI.Button _button;
    public UnityEngine.UI.Image redPoint;
    public GameObject selectedObj;


    public bool choosed;



    //是否改变按钮的颜色
    public bool changeButtonColor;
	// Use this for initialization
	void Start ()
    {
	}

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset; it fills the
    /// references from children named RedPoint and SelectedImage.
    /// </summary>
    public void Reset()
    {
        _button = this.GetComponent<UnityEngine.UI.Button>();
        redPoint = transform.FindChild("RedPoint").GetComponent<UnityEngine.UI.Image>();
        selectedObj = transform.FindChild("SelectedImage").gameObject;
    }

    [ContextMenu("SetChoosed")]
    public void SetChoosed(bool setChoosed = true)
    {
        selectedObj.SetActive(setChoosed);
        if (redPoint)
        {
            // Hides the dot through the Image's enabled flag, while SetResPoint and SetLight use
            // the GameObject's active state, so the dot shows only when both allow it.
            redPoint.enabled = !setChoosed;
        }
        choosed = setChoosed;
        
        if (changeButtonColor)
        {
            if (setChoosed == true)
            {
                // Alpha 2 of 255 leaves the chosen button almost invisible; unchosen returns it to
                // full opacity.
                _button.GetComponent<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 2);
            }
            else
            {
                _button.GetComponent<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 255);
            }
        }
    }

    /// <summary>
    /// 设置红点
    /// </summary>
    /// <param name="setEnable"></param>
    public void SetResPoint(bool setEnable)
    {
        if (redPoint)
        {
            redPoint.gameObject.SetActive(setEnable);
        }
    }

    public void SetLight(bool isLight = true)
    {
        if (isLight)
        {
            if (redPoint.gameObject.activeSelf == false)
            {
                redPoint.gameObject.SetActive(isLight);
            }
        }
        else
        {
            if (redPoint.gameObject.activeSelf == true)
            {
                redPoint.gameObject.SetActive(isLight);
            }
        }
    }
}
