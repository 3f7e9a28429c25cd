/*
 * Builds one CarPreviewButton per entry in cars, sizes the drag pager to the same count, and turns
 * the page chosen by a drag into the garage's current car. Button i is paired with cars[i]
 * throughout, so the order of cars fixes both page order and car numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using eeGames.Widget;
using System;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class CarListView : eeGames.Widget.Widget
{
    public LevelListMaker carButtonsMaker;
    public CarButtonDrag carButtonDrag;
    /// <summary>存储汽车界面的按钮</summary>
    public List<GameObject> ButtonList;

    public List<GDECarData> cars = new List<GDECarData>();

    Garage garage;
    protected override void Awake()
    {
        CreatCarView();
        garage = GameObject.FindObjectOfType<Garage>();
        // One page per car, so the page index CarButtonDrag reports is also an index into cars.
        carButtonDrag.maxPage = cars.Count;
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshButtonState");
    }

    void OnDestroy()
    {
        this.DestroyWidget();
    }

    /// <summary>
    /// 生成汽车列表
    /// </summary>
    public void CreatCarView()
    {
        ButtonList = carButtonsMaker.MakeList(cars.Count);
        for (int i = 0; i < ButtonList.Count; i++)
        {
            ButtonList[i].GetComponent<CarPreviewButton>().number = i;
            ButtonList[i].GetComponent<CarPreviewButton>().LoadData(cars[i]);
        }
    }

    /// <summary>
    /// 更新所有界面
    /// </summary>
    public void FreshButtonState()
    {
        for (int i = 0; i < ButtonList.Count; i++)
        {
            ButtonList[i].GetComponent<CarPreviewButton>().LoadData(cars[i]);
        }
    }

    /// <summary>
    /// 拖拽完成的回调函数
    /// </summary>
    /// <param name="number"></param>
    public void DragEnd(int number)
    {
        MasterAudio.PlaySound("Menu_Click01");
        // Receives nowPage from CarButtonDrag's message; a locked car is still selected but also
        // triggers the UnlockAnimate shake.
        if (cars[number].isunlcok)
        {
            garage.nowCar = number;
        }
        else
        {
            garage.nowCar = number;
            GameObject.FindObjectOfType<UnlockAnimate>().shake();
        }
        garage.FreashPage();
    }
}
