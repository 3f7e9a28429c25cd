/*
 * Picks a rendering resolution at Awake when autoSet is on, using one of two strategies chosen by
 * setType; DontSet only logs.
 */
using UnityEngine;

public class SetScreen : MonoBehaviour
{
    public int designedWidth = 1280;
    public int designedHight = 768;

    public bool autoSet = true;
    //屏幕宽
    private int scaleWidth;
    //屏幕高
    private int scaleHeight;

    public SetScreenType setType = SetScreenType.SetMobileResolutionScale;

    void Awake()
    {
        if (autoSet)
        {
            Set();
        }
    }

    public void Set()
    {
        if (setType == SetScreenType.SetDesignResolutionScale)
        {
            SetDesignResolutionScale();
        }
        else if (setType == SetScreenType.SetMobileResolutionScale)
        {
            SetMobileResolutionScale();
        }
        else
        {
            Debug.Log("Don't Set Screen Resolution!");
        }
    }

    /// <summary>
    /// 设置根据设备屏幕比例设置
    /// </summary>
    public void SetMobileResolutionScale()
    {
        //------------找到一个合适的屏幕比例------------
        //这个比值防止屏幕溢出
        if (scaleWidth == 0 && scaleHeight == 0)
        {
            //获得当前设备的分辨率.
            Resolution currentResolution = Screen.currentResolution;
            int deviceWidth = currentResolution.width;
            int deviceHeight = Screen.currentResolution.height;

            //设计
            int setWidth = designedWidth;
            int setHight = designedHight;

            //测试的分辨率比例
            float setScale = ((float)setWidth / setHight);
            //设备的分辨率比例
            float deviceScale = ((float)deviceWidth / deviceHeight);

            // Widens or heightens the design size to the device's aspect: design 1280x768 (1.67)
            // on a 2340x1080 device (2.17) gives width floor(768 * 2.17) = 1664, so 1664x768
            // matches the screen shape.
            if (setScale < deviceScale)
            {
                //如果设计尺寸小于设备尺寸（宽比例小于高比例）
                //将设计宽设置为原比例比设备比例高设计分辨率
                setWidth = Mathf.FloorToInt(setHight * deviceScale);
            }
            else if (setScale > deviceScale)
            {
                setHight = Mathf.FloorToInt(setWidth / deviceScale);
            }

            //缩放比例改变第一个值记录最小值
            float scale = ((float)setWidth) / deviceWidth;

            // Only applied when the result is narrower than the device: 1664/2340 = 0.71
            // qualifies. A device narrower than the computed width keeps its native resolution and
            // nothing is stored, so each call computes again.
            if (scale < 1)
            {
                scaleWidth = setWidth;
                scaleHeight = setHight;
            }
        }

        //设置
        if (scaleWidth > 0 && scaleHeight > 0)
        {
            //取与2为单位的像素长度
            if (scaleWidth % 2 == 0)
            {
                scaleWidth = scaleWidth + 1;
            }
            else
            {
                scaleWidth = scaleWidth - 1;
            }
            Debug.Log("SetMobileResolutionScale:" + scaleWidth + ":" + scaleHeight);
            // Passes true for fullscreen, unlike the windowed first step of
            // SetDesignResolutionScale.
            Screen.SetResolution(scaleWidth, scaleHeight, true);
        }
    }

    public void SetDesignResolutionScale()
    {
        // Windowed size with a 5:3 aspect from the current height, e.g. 768 gives 1280; if the
        // width Screen reports is then above designedWidth, it switches to the design size
        // fullscreen.
        float ratio = Screen.height * 5.0f / 3.0f;
        Screen.SetResolution((int)ratio, Screen.height, false);
        if (Screen.width > designedWidth)
        {
            Screen.SetResolution(designedWidth, designedHight, true);
        }
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
        }
    }

    public enum SetScreenType
    {
        DontSet,
        SetMobileResolutionScale,
        SetDesignResolutionScale,
    }
}
