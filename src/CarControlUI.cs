using UnityEngine;
using CnControls;

/// <summary>
/// 车辆控制界面中选中时的按钮控制方式
/// </summary>
public class CarControlUI : MonoBehaviour
{

    /// <summary>
    /// 控制方式组
    /// </summary>
    public GameObject[] contrls;

    /// <summary>
    /// 当前控制的方式的id
    /// </summary>
    public int nowId;

    public CtrlChoose.CtrlType nowType;

    void Start()
    {
        // Registers, then posts right away, so the saved control type applies at start and again
        // whenever FreashCtrl is posted elsewhere.
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashCtrl");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashCtrl");
    }

    public void FreashCtrl(NotificationCenter.Notification info)
    {
        ChangeCtrl(PlayerPrefs.GetInt("CtrlType", 0));
    }

    /// <summary>
    /// 更改车体控制方式
    /// </summary>
    /// <param name="id">0箭头控制 1角度控制 2倾斜控制</param>
    public void ChangeCtrl(int id)
    {
        for (int i = 0; i < contrls.Length; i++)
        {
            contrls[i].SetActive(false);
        }
        contrls[id].SetActive(true);

        nowId = id;

        nowType = (CtrlChoose.CtrlType)id;
    }

    /// <summary>
    /// 切换到箭头控制 用于按钮调用
    /// </summary>
    [ContextMenu("ChangeTo1")]
    public void ChangeTo1()
    {
        ChangeCtrl(0);
    }

    /// <summary>
    /// 切换到角度控制 用于按钮调用
    /// </summary>
    [ContextMenu("ChangeTo2")]
    public void ChangeTo2()
    {
        ChangeCtrl(1);
    }

    /// <summary>
    /// 切换到倾斜控制 用于按钮调用
    /// </summary>
    [ContextMenu("ChangeTo3")]
    public void ChangeTo3()
    {
        ChangeCtrl(2);
    }
}
