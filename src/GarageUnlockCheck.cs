/*
 * Polls the player's money and the garage's current car every freshInterval seconds and shows a
 * hint object for each purchase the player can afford: paint, tyres, an upgrade, or any locked
 * car. FreshState restarts the countdown each time it runs, so once started the refresh repeats
 * until freshLeftTime is pushed below zero from outside. The paint, tyre and upgrade hints only
 * show while the current car is unlocked; the buy-car hint looks at every car.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class GarageUnlockCheck : MonoBehaviour
{

    public Garage targetGarage;

    public GameObject paintUnlockAvailable;
    public GameObject tyreUnlockAvailable;
    public GameObject upgradeAvailable;
    public GameObject buyCarAvailable;

    public float freshLeftTime = 0;
    public float freshInterval = 0.2f;

    public GDEUserDataData userData;
    public GDECarData preCarData;
    public int preCoinCount = -1;
    public void FreshState()
    {
        freshLeftTime = freshInterval;
        userData = Main.Sington().GetUserData();
        preCarData = targetGarage.GetNowCar();
        preCoinCount = userData.money;
        paintUnlockAvailable.SetActive(CheckItemUnlock(preCarData.paint_list, preCoinCount) && preCarData.isunlcok);
        tyreUnlockAvailable.SetActive(CheckItemUnlock(preCarData.wheel_list, preCoinCount) && preCarData.isunlcok);
        upgradeAvailable.SetActive(CheckUpgrade(preCarData, preCoinCount) && preCarData.isunlcok);
        buyCarAvailable.SetActive(CheckBuyCar(targetGarage.cars, preCoinCount));
    }

    /// <summary>
    /// 检测车子是否可以升级
    /// </summary>
    /// <param name="targetCar"></param>
    /// <param name="coinCount"></param>
    /// <returns></returns>
    public bool CheckUpgrade(GDECarData targetCar, int coinCount)
    {
        bool result = false;
        // Level 5 is treated as the cap; at any other level the upgrade counts as possible once
        // coins reach upDateMoney, e.g. 500 coins against a cost of 500.
        if(targetCar.nowLevel != 5)
        {
            if (coinCount >= targetCar.upDateMoney)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// 检测是否可以购买车辆
    /// </summary>
    /// <param name="carList"></param>
    /// <param name="coinCount"></param>
    /// <returns></returns>
    public bool CheckBuyCar(List<GDECarData> carList, int coinCount)
    {
        bool result = false;
        for (int i = 0; i < carList.Count; i++)
        {
            // Any single affordable locked car is enough; the loop keeps going but cannot turn the
            // result back to false.
            if (carList[i].isunlcok == false && coinCount >= carList[i].money)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// 检测配件是否可以进行购买
    /// </summary>
    /// <param name="itemList"></param>
    /// <param name="coinCount"></param>
    /// <returns></returns>
    bool CheckItemUnlock(List<GDEItemData> itemList, int coinCount)
    {
        bool result = false;
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].isunlcok == false && coinCount >= itemList[i].money)
            {
                result = true;
            }
        }
        return result;
    }

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        // freshLeftTime starts at 0, which passes the >= 0 test and drops below zero in the first
        // frame, so the first refresh happens immediately.
        if (freshLeftTime >= 0)
        {
            freshLeftTime -= Time.deltaTime;
            if (freshLeftTime <= 0)
            {
                FreshState();
            }
        }
	}
}
