/*
 * One car tile. LoadData stores the car data and shows the lock overlay when the car isn't
 * unlocked. OnClick makes that car the garage's current car and moves the highlight to this tile.
 * number is the index into the car list, set by CarListView.
 */
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;

/// <summary>
/// 汽车预览按钮
/// </summary>
public class CarPreviewButton : MonoBehaviour
{

    public UnityEngine.UI.Image carView;

    public GameObject lockObj;
    //汽车数据
    public GDECarData data;
    //点击按钮
    public UnityEngine.UI.Button clickButton;
    //车库
    public Garage garage;
    //汽车编号
    public int number;
    //选中图片
    public UnityEngine.UI.Image choosedImage;
    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "SetUnChoosed");
        LoadIcon();
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshButtonState");
    }

    /// <summary>
    /// 加载数据
    /// </summary>
    /// <param name="_data"></param>
    public void LoadData(GDECarData _data)
    {
        data = _data;

        SetLock(!data.isunlcok);
    }

    public void OnClick()
    {
        SetChoosed();
        MasterAudio.PlaySound("Menu_Click01");
        if (data.isunlcok)
        {
            garage.nowCar = number;
            garage.FreashPage();
        }
        else
        {
            // A locked car is still selected so its page can be shown, with the unlock shake
            // added.
            garage.nowCar = number;
            garage.FreashPage();
            GameObject.FindObjectOfType<UnlockAnimate>().shake();
        }

        // The SetUnChoosed notification reaches every registered tile, this one included, so
        // SetChoosed has to run again afterwards to leave only this tile highlighted.
        NotificationCenter.DefaultCenter.PostNotification(this, "SetUnChoosed");
        SetChoosed();
    }

    [ContextMenu("SetChoosed")]
    public void SetChoosed()
    {
        choosedImage.gameObject.SetActive(true);
    }

    public void SetUnChoosed()
    {
        choosedImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置锁
    /// </summary>
    /// <param name="setLock"></param>
    void SetLock(bool setLock)
    {
        if (setLock)
        {
            lockObj.SetActive(true);
        }
        else
        {
            lockObj.SetActive(false);
        }
    }

    public void LoadIcon()
    {

    }

}
