using UnityEngine;

public class GetColorData : MonoBehaviour
{
    public Color nowColor;
    public string colordata;

    [ContextMenu("获取颜色")]
    public void GetColor()
    {
        Color _color = nowColor;
        colordata = string.Empty;
        colordata = (int)(_color.r * 255) + ",";
        colordata += (int)(_color.g * 255) + ",";
        colordata += (int)(_color.b * 255) + ",";
        colordata += 255;
    }
}
