/*
 * Drives the Garage scene through text commands (load, wait, click, drag, axis, menu). It then
 * checks the garage singleton, the user's coins and current car, PlayerPrefs modes, which objects
 * are shown and what reached the engine log. Every test starts with OpenGarage, which loads the
 * scene and waits 0.2 seconds before the first assertion. Between commands the tests set state by
 * hand (User.money, car unlock flags and levels, SDKManager flags, PlayerPrefs modes) to reach the
 * branches they check. Some tests reload the garage so that a changed mode or a restored purchase
 * is read again when the scene starts.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The Garage scene, and the context menus on the garage objects.
public class GarageTests : GameTest
{
    static Garage G => Garage.single;
    static void OpenGarage() => Cmd("load Garage", "wait 0.2");
    static bool ShopOpen => Find("ShopPanle") != null;

    [Fact]
    public void CarList_ListsCarsShowsSavedModelAndSelectsByClickOrDrag()
    {
        // The saved current car decides the starting index and the model shown, so car3 starts as
        // index 3 and car1 is not shown.
        User.nowcar = "car3";
        OpenGarage();
        Assert.Equal(16, G.cars.Count);
        Assert.Equal(3, G.nowCar);
        Assert.True(Shown("car3(Clone)"));
        Assert.False(Shown("car1(Clone)"));
        Assert.Equal(16, Object.FindObjectOfType<CarListView>().ButtonList.Count);

        // A drag selects and shows the car of the page the list settles on: a flick turns one page, a drag
        // that crossed a page by itself none more.
        Cmd("drag CarList -300 0");
        // A 300-pixel drag to the left moves the list one page and shows car2 at index 1.
        Assert.Equal(1, G.nowCar);
        Assert.True(Shown("car2(Clone)"));
        Cmd("drag CarList -100 0", "wait 1");
        // Index 2 shows car8, so list order does not follow the model numbers.
        Assert.Equal((2, 2), (G.nowCar, Object.FindObjectOfType<CarButtonDrag>().nowPage));
        Assert.True(Shown("car8(Clone)"));
        Assert.False(Shown("car2(Clone)"));
        Assert.Equal("3000", Txt("CarPrice"));
        // Vertical paging eases to each page from the content's own rest position.
        RectTransform pages = null;
        Engine.Build(() =>
        {
            pages = (RectTransform)Host.Obj("Pages").transform;
            pages.anchoredPosition = new Vector2(0, 50);
            Host.Add<CarButtonDrag>(Host.Obj("Pager"), d => { d.rectTransfrom = pages; d.moveX = false; d.moveY = true; d.pageDistance = 300; d.nowPage = 1; });
        });
        Cmd("wait 3");
        // The pager starts at y 50 on page 1 with pages 300 apart, so it settles at 50 - 300 =
        // -250.
        Assert.Equal(-250, pages.anchoredPosition.y, 0);

        Cmd("click CarButton_0");
        Assert.Equal(0, G.nowCar);
        Assert.True(Shown("car1(Clone)"));
        Assert.True(Shown("CarButton_0/Choosed"));
        Assert.False(Shown("CarLock"));
        // Speed is base 25 plus 5 per level; at level 1 that gives 30 on a scale of 70.
        Assert.Equal((25 + 5) / 70f, Find("Speed").GetComponent<Slider>().value, 3);
        var rest = Find("LockIcon").transform.localPosition;
        Cmd("click CarButton_1");
        Assert.Equal(1, G.nowCar);
        // Choosing a locked car moves the lock icon away from its rest position.
        Assert.NotEqual(rest, Find("LockIcon").transform.localPosition);
        Assert.False(Shown("CarButton_0/Choosed"));
        Assert.True(Shown("CarLock"));
        Assert.Equal("1500", Txt("CarPrice"));


        PlayerPrefs.SetInt("IsSchoolBusMode", 1);
        OpenGarage();
        // School-bus mode keeps only these four cars, and the button list shrinks to match.
        Assert.Equal(new[] { "car1", "car2", "car5", "car9" }, G.cars.Select(c => c.Key));
        Assert.Equal(4, Object.FindObjectOfType<CarListView>().ButtonList.Count);
        // No exception may reach the log during the switches and reloads above.
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void LockPage_ShowsUnlockRootAndButtonsByModeAndUnlockType()
    {
        OpenGarage();
        Cmd("click CarButton_2");
        Assert.True(Shown("UnlockMode"));
        Assert.False(Shown("CanUnlock"));
        Cmd("click CarButton_1");
        Assert.True(Shown("CarAd"));
        Assert.False(Shown("BuyCar"));
        Assert.False(Shown("BuyCarCash"));
        Cmd("click CarButton_5");
        Assert.True(Shown("BuyCar") && Shown("CarAd"));
        Cmd("click CarButton_7");
        Assert.True(Shown("RemoveAdCar"));
        Assert.False(Shown("CarAd") || Shown("BuyCar"));
        Cmd("click CarButton_9");
        Assert.True(Shown("BuyCar") && Shown("BuyCarCash"));
        Assert.Equal("$2.99", Txt("CashPrice"));
        Cmd("click CarButton_5");
        // Car 5 hides the cash button again after car 9 showed it, so the buttons are reset per
        // car.
        Assert.False(Shown("BuyCarCash"));

        PlayerPrefs.SetInt("IsFreeMode", 1);
        Cmd("click CarButton_1");
        Assert.True(Shown("OtherMode"));
        Assert.False(Shown("CanUnlock"));
        // In free mode a locked car shows the other-mode root, which names the mode the car needs.
        Assert.Equal("School Bus Mode", Txt("ModeInfo"));
    }

    [Fact]
    public void BuyCar_TooFewCoinsOpenInfoWhoseOkOpensShop_EnoughCoinsUnlock()
    {
        OpenGarage();
        Cmd("click CarButton_5", "click BuyCar");
        Assert.True(Shown("InfoWindow"));
        Assert.Equal(InfoWindowsCtrl.notEnoughtMoney, Txt("InfoText"));
        Assert.False(G.GetNowCar().isunlcok);
        // A failed buy leaves the car locked and the 1000 coins unchanged.
        Assert.Equal(1000, User.money);
        Cmd("click OK");
        Assert.False(Shown("InfoWindow"));
        // OK on the not-enough-money window opens the shop as well as closing the window.
        Assert.True(ShopOpen);
        Cmd("click CloseShop", "wait 0.1");
        Assert.False(ShopOpen);

        User.money = 8000;
        Cmd("click BuyCar");
        // 8000 coins minus 500 left means car5 costs 7500.
        Assert.Equal(500, User.money);
        Assert.True(Car("car5").isunlcok);
        Assert.Contains("Sound: Buy", Engine.Log);
        Assert.False(Shown("CarLock"));
        Assert.False(Shown("CarButton_5/Lock"));
    }

    [Fact]
    public void Upgrade_CoinsAddALevel_AdAndPurchaseOnlyWhenTheTestAllows()
    {
        OpenGarage();
        Cmd("click UpgradeTab", "wait 0.5");
        Assert.True(Shown("UpgardeBanner"));
        Cmd("click Upgrade");
        // One upgrade takes the car from level 1 to 2 for 200 coins (1000 to 800).
        Assert.Equal((2, 800), (G.GetNowCar().nowLevel, User.money));
        // The level bar shows 2 of 5 levels, 0.4.
        Assert.Equal(0.4f, Find("Level").GetComponent<Slider>().value, 3);
        User.money = 100;
        Cmd("click Upgrade", "click FullUpgrade");
        // At 100 coins neither the upgrade nor the full upgrade (ad not ready) changes the level.
        Assert.Equal(2, G.GetNowCar().nowLevel);
        Assert.True(Shown("InfoWindow"));
        Assert.Contains("Reward ad not ready", Engine.Log);
        G.OnRealMoneyBuy();
        // An unpaid real-money purchase changes nothing.
        Assert.Equal(2, G.GetNowCar().nowLevel);

        SDKManager.Instance().adReady = true;
        Cmd("click FullUpgrade");
        // With an ad ready the full upgrade jumps to the top level, 5.
        Assert.Equal(5, G.GetNowCar().nowLevel);
        G.GetNowCar().nowLevel = 3;
        G.FreashPage();
        User.money = 1000;
        Cmd("click Upgrade", "wait 0.5", "click Upgrade", "wait 0.5");
        // From level 3, two upgrades reach 5 and cost 400 coins in all, 200 each.
        Assert.Equal((5, 600), (G.GetNowCar().nowLevel, User.money));
        // At the top level both upgrade buttons are hidden.
        Assert.False(Shown("Upgrade") || Shown("FullUpgrade"));
        G.GetNowCar().nowLevel = 1;
        SDKManager.Instance().paid = true;
        G.OnRealMoneyBuy();
        // A paid purchase lifts car1 from level 1 to 5.
        Assert.Equal(5, Car("car1").nowLevel);
        Cmd("click CarTab", "click CarButton_9", "click BuyCarCash");
        Assert.True(Car("car9").isunlcok);
    }

    [Fact]
    public void PaintAndWheel_LockedItemIsOnlyPreviewedAndPutBackBeforePlay()
    {
        OpenGarage();
        var car = G.GetNowCar();
        var bus = Find("car1(Clone)").GetComponent<PartyBus>();
        Cmd("click PaintTab", "wait 0.5");
        Assert.True(Shown("PaintBanner"));
        Cmd("drag PaintScroller -100 0");
        // The locked paint is worn for preview, while the temp slot keeps the last unlocked paint.
        Assert.Equal(("car1_Paint2", "car1_Paint1"), (car.nowpaint.Key, car.temppaint.Key));
        Assert.Equal("CarTex/car1_Paint2", bus.body.GetTexture("_MainTex").name);
        Assert.Contains("Sound: Paint", Engine.Log);

        car.wheel_list[1].isunlcok = true;
        Cmd("click WheelTab", "wait 0.5", "drag WheelScroller -100 0");
        Assert.Equal(("car1_Wheel2", "car1_Wheel2"), (car.nowwheel.Key, car.tempwheel.Key));
        Cmd("click Play");
        // Play puts the locked paint back but keeps the wheel unlocked by hand before it.
        Assert.Equal(("car1_Paint1", "car1_Wheel2"), (car.nowpaint.Key, car.nowwheel.Key));
        Assert.Equal("CarTex/car1_Paint1", bus.body.GetTexture("_MainTex").name);
        Assert.Equal("CarTex/car1_Wheel2", bus.wheel.GetTexture("_MainTex").name);

        // The level's bus takes the car's level-scaled speed and steering.
        car.nowLevel = 3;
        Cmd("load ingameSchool", "wait 0.2");
        var rcc = Find("Bus").GetComponent<RCCCarControllerV2>();
        // At level 3, steering is 20 + 3 * 4 = 32 and top speed 25 + 3 * 5 = 40.
        Assert.Equal((20 + 3 * 4f, 25 + 3 * 5f), (rcc.steerAngle, rcc.maxspeed));
    }

    [Fact]
    public void ItemList_RowsFromDataSelectAndCoinBuyUnlocks()
    {
        OpenGarage();
        var list = Find("PaintList").GetComponent<ItemListCtrl>();
        Assert.Equal(5, list.itemlist.Count);
        Assert.False(Shown("ItemListInfo_[0]/RowLock"));
        Assert.True(Shown("ItemListInfo_[2]/RowLock"));
        // Row 2 is locked and priced from its data at 200.
        Assert.Equal("200", Txt("ItemListInfo_[2]/RowPrice"));

        Cmd("click ItemListInfo_[2]");
        Assert.True(list.itemlist[2].SelectImage.enabled);
        Assert.False(list.itemlist[0].SelectImage.enabled);
        Assert.Equal("200", Txt("OfferPrice"));
        Cmd("click CoinUnlock");
        // Unlocking row 2 with coins costs 200 (1000 to 800).
        Assert.Equal(800, User.money);
        Assert.True(list.itemlist[2].data.isunlcok);
        Assert.False(Shown("ItemListInfo_[2]/RowLock"));
        Assert.False(Shown("UnlockOffer"));
        // The paint tab and Play keep the paint bought in the list.
        Cmd("click PaintTab", "wait 0.5", "drag PaintScroller -100 0", "wait 0.5", "drag PaintScroller -100 0", "click Play");
        // Both paint slots end on the bought paint3, so Play does not put it back.
        Assert.Equal(("car1_Paint3", "car1_Paint3"), (G.GetNowCar().nowpaint.Key, G.GetNowCar().temppaint.Key));

        User.money = 50;
        Cmd("click ItemListInfo_[3]", "click CoinUnlock");
        Assert.False(list.itemlist[3].data.isunlcok);
        // At 50 coins the row stays locked and the info window opens instead.
        Assert.True(Shown("InfoWindow"));
        Cmd("click OK");
        Assert.True(ShopOpen);
        Cmd("click ItemListInfo_[0]");
        // Choosing an unlocked row hides the unlock offer.
        Assert.False(Shown("UnlockOffer"));
    }

    [Fact]
    public void Play_OpensLevelPanelOfTheModeOrFreeModeLevel()
    {
        OpenGarage();
        G.cars[1].isunlcok = true;
        Cmd("click CarButton_1", "click Play", "wait 0.5");
        Assert.Equal("car2", User.nowcar);
        // Career mode opens the career level panel, not the school one.
        Assert.True(Shown("CareerLevels"));
        Assert.False(Shown("SchoolLevels"));
        Cmd("click CareerLevels/Back", "wait 0.5");
        Assert.False(Shown("CareerLevels"));

        PlayerPrefs.SetInt("IsSchoolBusMode", 1);
        OpenGarage();
        Cmd("click Play", "wait 0.5");
        Assert.True(Shown("SchoolLevels"));

        PlayerPrefs.SetInt("IsFreeMode", 1);
        Cmd("click Play");
        Assert.Equal("Loading", Application.loadedLevelName);
        Cmd("wait 1.2");
        // Free mode skips the level panel: it loads Loading first and then the level itself after
        // about a second.
        Assert.Equal("ingame", Application.loadedLevelName);
    }

    [Fact]
    public void Hints_CoinsTabsAndClaimTip()
    {
        OpenGarage();
        Assert.True(Shown("PaintTab/RedPoint"));
        Assert.True(Shown("UpgradeTab/RedPoint"));
        // At 1000 coins the car tab shows no hint; 2000 coins brings it up after a short wait.
        Assert.False(Shown("CarTab/RedPoint"));
        User.money = 2000;
        Cmd("wait 0.3");
        Assert.True(Shown("CarTab/RedPoint"));
        Cmd("wait 1");
        Assert.Equal("2000", Txt("CoinsText"));
        // The coin text counts up with an animation and reaches the new total within a second.
        Assert.NotNull(Find("CoinsText").GetComponent<TextChangeAnimation>());

        Cmd("click WheelTab");
        Assert.True(G.wheelButton.choosed);
        Assert.True(Shown("WheelTab/SelectedImage"));
        Assert.False(Shown("CarTab/SelectedImage"));
        // Choosing a tab clears its red point and moves the selected mark onto it.
        Assert.False(G.wheelButton.redPoint.enabled);

        Cmd("click CarTab", "click CarButton_1", "click Claim");
        Assert.True(Shown("ClaimTip"));
        Assert.False(Shown("Claim"));
        Cmd("wait 3.1");
        // The claim tip hides itself after about three seconds and brings back the Claim button.
        Assert.False(Shown("ClaimTip"));
        Assert.True(Shown("Claim"));
    }

    [Fact]
    public void Purchases_CashUnpaidRemoveAdsRestoreAndGiftCars()
    {
        OpenGarage();
        Cmd("click Coins", "click Cash1");
        Assert.Equal(1000, User.money);
        // An unpaid cash purchase only logs its bill item, coins_5000.
        Assert.Contains("BillItem coins_5000: not paid", Engine.Log);
        SDKManager.Instance().paid = true;
        Cmd("click Cash1", "click CloseShop", "wait 0.1");
        // Once paid, 5000 coins are added: 1000 + 5000 = 6000.
        Assert.Equal(6000, User.money);

        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Find("RemoveAds").GetComponent<Image>().color);
        Cmd("click RemoveAds");
        // RemoveAds starts greyed; clicking it closes the shop and logs the scene and item.
        Assert.False(ShopOpen);
        Assert.Contains(Engine.Log, l => l.Contains(">>Scene:Garage>>RemoveAds"));
        SDKManager.Instance().isAdmobInterstitialOpen = true;
        Cmd("click RemoveAds");
        // With an interstitial ad open, the click leaves the shop open.
        Assert.True(ShopOpen);

        Cmd("click CarButton_7", "click GiftCar");
        Assert.True(Shown("FirstPurchasePanel"));
        G.firstPurchaseReward();
        // The first-purchase reward unlocks car7 and car16 together.
        Assert.True(Car("car7").isunlcok && Car("car16").isunlcok);

        // A restored car unlocks every gift car, those listed before it too.
        Assert.False(Car("car9").isunlcok);
        SDKManager.Instance().restored.Add("buycar_car9");
        Car("car7").isunlcok = false;
        OpenGarage();
        // Reloading reads the restored purchase and unlocks the gift cars, car7 again too, but not
        // car2.
        Assert.True(Car("car9").isunlcok && Car("car7").isunlcok);
        Assert.False(Car("car2").isunlcok);
    }

    [Fact]
    public void Camera_TurnsWithAxesResetsOnLockedCarAndMovesPerPage()
    {
        OpenGarage();
        var touch = Find("CameraPivot").GetComponent<CameraTouchCtrl>();
        Cmd("wait 1");
        float idle = touch.angle.y;
        // While idle, the camera yaw drifts below zero.
        Assert.True(idle < 0);
        Cmd("axis TX 100", "axis TY -1000", "wait 1", "axis TX 0", "axis TY 0");
        Assert.True(touch.angle.y > idle + 20);
        // A large vertical axis input stops the pitch at 89 degrees.
        Assert.Equal(89, touch.angle.x);
        Assert.NotEqual(Vector3.zero, touch.transform.eulerAngles);

        Cmd("click CarButton_1");
        Assert.True(Mathf.Abs(touch.angle.y) < 1);
        // Choosing a locked car resets yaw to about zero and pitch to 10.
        Assert.Equal(10, touch.angle.x);

        Cmd("click UpgradeTab", "wait 0.6");
        // The upgrade page moves the camera to its own local position.
        Assert.Equal(new Vector3(0, 2, -6), Camera.main.transform.localPosition);
    }

    [Fact]
    public void ContextMenus_OnGarageObjects()
    {
        OpenGarage();
        Cmd("menu Canvas Garege_CarTip1", "menu Canvas Garege_PaintTip3");
        Assert.NotNull(Find("Garege_CarTip1(Clone)"));
        Assert.NotNull(Find("Garege_PaintTip3(Clone)"));
        // Opening a tip through the context menu stores GuardTip as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("GuardTip"));
        Cmd("click Coins", "menu Canvas ShowGarageTip1");
        // While the shop is open, the garage tip is not created.
        Assert.Null(Find("Garege_Tip1(Clone)"));

        var cash = Find("Cash1").GetComponent<BuyCashButton>();
        cash.price = 2;
        cash.AddCoin = 700;
        Cmd("menu Cash1 FillInfo");
        // FillInfo writes the coins as they are and the price with two decimals.
        Assert.Equal(("700", "$2.00"), (cash.addText.text, cash.priceText.text));

        Camera.main.transform.localPosition = new Vector3(1, 1, 1);
        Cmd("menu UpgardeBanner ReadTarget");
        // ReadTarget copies the camera's local position into the banner's target.
        Assert.Equal(Vector3.one, Find("UpgardeBanner").GetComponent<ShowCarCameraInfo>().targetPosition);
    }
}
