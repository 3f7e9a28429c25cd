using UnityEngine;

/// <summary>
/// 小车摄像机切换按钮
/// </summary>
public class CarCameraButton : MonoBehaviour
{
    /// <summary>
    /// 摄像机名称
    /// </summary>
    public string cameraName;
}
