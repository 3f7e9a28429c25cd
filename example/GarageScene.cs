// The Garage scene (car list, buying, upgrades, paint and wheels, and the level and scene panel) and the
// prefabs it loads: the car models "ShowBus/<car>", the garage tips and the shop widget.
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using eeGames.Widget;

public static partial class Host
{
    /// <summary>
    /// Registers every prefab the garage loads under its key, then the Garage scene itself, whose
    /// builder is BuildGarage.
    /// </summary>
    static void RegisterGarage()
    {
        // Sixteen cars, car1 to car16: i = 3 gives the key "ShowBus/car3", built from a prefab
        // named "car3".
        for (int i = 1; i <= 16; i++)
        {
            // Declared inside the loop so each builder lambda captures its own name; capturing i
            // would see the loop's final value if a builder ran later.
            string car = "car" + i;
            Engine.RegisterPrefab("ShowBus/" + car, Engine.Prefab(car, go => ShowBus(go, car)));
        }
        // Each tip prefab is keyed by its own name and holds only a TipText label whose text is
        // that same name; the foreach variable is fresh on each pass, so each lambda keeps its own
        // tip.
        foreach (var tip in new[] { "Garege_CarTip1", "Garege_CarTip2", "Garege_CarTip3", "Garege_PaintTip1", "Garege_PaintTip2",
            "Garege_PaintTip3", "Garege_PaintTip4", "Garege_Tip1" })
            Engine.RegisterPrefab(tip, Engine.Prefab(tip, go => Label("TipText", go, tip)));
        // The shop widget: a close button bound to the Widget's DestroyWidget, and three purchase
        // buttons.
        Engine.RegisterPrefab("Widgets/ShopPanle", Engine.Prefab("ShopPanle", go =>
        {
            var widget = Add<Widget>(go);
            Btn("CloseShop", go, widget.DestroyWidget);
            // Cash1 sells 5000 coins at 0.99, so its labels read "5000" and "$0.99"; Cash2 sells
            // 30000 at 4.99.
            Cash(go, "Cash1", "coins_5000", 5000, 0.99f, false);
            Cash(go, "Cash2", "coins_30000", 30000, 4.99f, false);
            // Removes ads instead of adding coins: AddCoin is 0, so its Add label reads "0", and
            // removeAd is true.
            Cash(go, "NoAds", "RemoveAds", 0, 2.99f, true);
        }));
        Engine.RegisterScene("Garage", BuildGarage);
    }

    // A car model: body and wheel renderers whose materials PartyBus paints.
    static void ShowBus(GameObject go, string car)
    {
        // Each car gets its own materials, named after it: "car3_body" and "car3_wheel" for car3.
        var body = Add<MeshRenderer>(Obj("Body", go), r => r.sharedMaterial = new Material { name = car + "_body" });
        var wheels = Add<MeshRenderer>(Obj("Wheels", go), r => r.sharedMaterial = new Material { name = car + "_wheel" });
        // Reads the materials back after Add has run the setters above, so PartyBus holds the very
        // instances the two renderers draw with.
        Add<PartyBus>(go, p => { p.CarName = car; p.body = body.sharedMaterial; p.wheel = wheels.sharedMaterial; });
        // bodyMesh starts as an empty list rather than listing the two renderers.
        Add<SetDonCastShadow>(go, s => s.bodyMesh = new List<MeshRenderer>());
    }

    /// <summary>
    /// One shop purchase button; key, coin count, price and the removeAd flag go straight to
    /// BuyCashButton.
    /// </summary>
    static void Cash(GameObject shop, string name, string key, int coins, float price, bool removeAd)
    {
        // No listener yet: the BuyCashButton whose ClickBuy it calls only exists after the Add
        // below, so that listener is attached last.
        var button = Btn(name, shop, null);
        var go = button.gameObject;
        var cash = Add<BuyCashButton>(go, c =>
        {
            c.key = key; c.AddCoin = coins; c.price = price; c.removeAd = removeAd;
            c.addText = Label("Add", go, coins.ToString());
            // "f2" gives two decimal places, so a price of 4.99f shows as "$4.99".
            c.priceText = Label("Price", go, "$" + price.ToString("f2"));
            c.icon = Img("Icon", go);
            c.hotImage = Img("Hot", go);
        });
        button.onClick.AddListener(cash.ClickBuy);
    }

    /// <summary>
    /// The camera pivot and the bus space come first because the Garage component takes their
    /// transforms, and the tabs are made before GarageUnlockCheck reads their red points.
    /// </summary>
    static void BuildGarage()
    {
        var space = Obj("BusSpace");
        var pivot = Obj("CameraPivot");
        Add<CameraTouchCtrl>(pivot);
        var cam = Obj("MainCamera", pivot);
        // Tagged so that Camera.main resolves to this camera.
        cam.tag = "MainCamera";
        // The same offset that ShowCarCameraInfo on the car banner uses.
        cam.transform.localPosition = new Vector3(0, 3, -10);
        Add<Camera>(cam);

        var canvas = Obj("Canvas");
        // Unity runs Awake of a component added to an active object inside AddComponent, before
        // Add calls the setter, so these values and the fields assigned below are not yet set
        // during Garage's Awake; nowCar 0 is the first car.
        var g = Add<Garage>(canvas, x => { x.busSpace = space.transform; x.ccamera = pivot.transform; x.nowCar = 0; });
        Add<BGMStayCtrl>(canvas);
        g.ShuLine = Img("ShuLine", canvas);
        g.buyCarButton = Tab("CarTab", canvas);
        g.paintButton = Tab("PaintTab", canvas);
        g.wheelButton = Tab("WheelTab", canvas);
        g.upgredeButton = Tab("UpgradeTab", canvas);
        Btn("Play", canvas, g.Play);

        // Panel starts it hidden at y -800; targetPosition gives UITween the shown position, 600
        // higher at y -200.
        var oil = Panel("OilPanel", canvas);
        oil.GetComponent<UITween>().targetPosition = new Vector3(0, -200, 0);
        // Each stat has a pair of sliders, the current value and the maximum; the upgrade banner
        // repeats them with a 2 suffix.
        g.speedLevel = Bar("Speed", oil); g.speedMaxLevel = Bar("SpeedMax", oil);
        g.handlLevel = Bar("Handling", oil); g.handlMaxLevel = Bar("HandlingMax", oil);

        // Hidden panels start inactive, so the components added on and under them, such as
        // ShowCarCameraInfo and the scroller controls, get their Awake on first show, after the
        // fields set here.
        var cars = Panel("BuyCarBanner", canvas);
        // The garage camera's own offset; the upgrade banner uses the closer (0, 2, -6).
        Add<ShowCarCameraInfo>(cars, s => s.targetPosition = new Vector3(0, 3, -10));
        g.buyCarScroller = Scroller("CarScroller", cars, CarCell(g));
        // BuyCarControl lives on the scroller's own object.
        g.CarControl = Add<BuyCarControl>(g.buyCarScroller.gameObject);
        var paints = Panel("PaintBanner", canvas);
        g.paintScroller = Scroller("PaintScroller", paints, ItemCell("PaintCell"));
        g.paintItemControl = Add<PaintItemControl>(g.paintScroller.gameObject);
        // The paint panel starts with red as its current colour.
        Add<GetColorData>(paints, c => c.nowColor = Color.red);
        var wheels = Panel("WheelBanner", canvas);
        g.wheelScroller = Scroller("WheelScroller", wheels, ItemCell("WheelCell"));
        g.wheelControl = Add<WheelItemControl>(g.wheelScroller.gameObject);

        var up = Panel("UpgardeBanner", canvas);
        Add<ShowCarCameraInfo>(up, s => s.targetPosition = new Vector3(0, 2, -6));
        g.speedLevel2 = Bar("Speed2", up); g.speedMaxLevel2 = Bar("SpeedMax2", up);
        g.handlLevel2 = Bar("Handling2", up); g.handlMaxLevel2 = Bar("HandlingMax2", up);
        g.NowLevel = Bar("Level", up); g.MaxLevel = Bar("LevelMax", up);
        // Built inside out: a hidden UpgradeButton panel holds the Upgrade button, whose child
        // label shows the upgrade price and starts empty.
        g.upDateNeedMoney = Label("UpgradePrice", Btn("Upgrade", Panel("UpgradeButton", up), g.OnClickUpdate).gameObject);
        // The same nesting for the full upgrade, under a UIUpdate panel, with "Watch an ad" as its
        // starting text.
        g.fullDateNeedMoney = Label("FullPrice", Btn("FullUpgrade", Panel("UIUpdate", up), g.OnFullUpdate).gameObject, "Watch an ad");
        Label("OnlyMoneyText", Panel("OnlyMoney", canvas), "Free car");
        Label("SpriteText", Panel("sprite", canvas), "Gift car");

        // The lock page of a locked car: the unlock roots, the buy buttons and the claim tip.
        var carLock = Panel("CarLock", canvas);
        // The lock page shows at y -100 rather than the oil panel's -200.
        carLock.GetComponent<UITween>().targetPosition = new Vector3(0, -100, 0);
        // Three alternative roots: CanUnlock holds the buy controls, while the two label objects
        // serve as roots for a car of another mode and for a locked mode.
        g.availableUnlockRoot = Obj("CanUnlock", carLock);
        g.unAvailableUnlockRoot = Label("OtherMode", carLock, "Not in this mode").gameObject;
        g.unlockModeRoot = Label("UnlockMode", carLock, "Unlock the mode first").gameObject;
        g.modeInfoText = Label("ModeInfo", carLock);
        g.modeInfoText2 = Label("ModeInfo2", carLock);
        var avail = g.availableUnlockRoot;
        // Each buy button carries its price label as a child.
        g.cashBuyCarButton = Btn("BuyCar", avail, g.BuyCar);
        g.carNeedMoney = Label("CarPrice", g.cashBuyCarButton.gameObject);
        g.realMoneyButton = Btn("BuyCarCash", avail, g.OnRealMoneyBuy);
        g.CarNeedRealMoneyText = Label("CashPrice", g.realMoneyButton.gameObject);
        g.watchAdToUnlockCar = AdButton("CarAd", avail, g.BuyCarWithAD).GetComponent<Image>();
        g.removeAdUnlock = Btn("RemoveAdCar", avail, null);
        // No click listener is passed for this button; RemoveAdButton is the only component added
        // to it here.
        Add<RemoveAdButton>(g.removeAdUnlock.gameObject);
        g.claimButton = Btn("Claim", carLock, g.ClaimClicked);
        // Created inactive.
        g.claimTips = Label("ClaimTip", carLock, "Buy any item to claim this car", false).gameObject;
        g.claimCarButton = Btn("GiftCar", carLock, g.OnGiftCarClaim);

        // The car buttons of CarListView, one page each, over the same list the garage shows.
        var list = Obj("CarList", canvas);
        // CarButton is the template handed to LevelListMaker as copyLevel.
        var content = Obj("Content", list);
        var carButton = Obj("CarButton", content);
        Add<Image>(carButton);
        var preview = Add<CarPreviewButton>(carButton, p => PreviewParts(p, carButton, g));
        Add<Button>(carButton).onClick.AddListener(preview.OnClick);
        // tileX and tileY of 1 lay out a single button per page; the page distance of 300 is given
        // both here and to CarButtonDrag below.
        var maker = Add<LevelListMaker>(content, m => { m.copyLevel = carButton; m.tileX = m.tileY = 1; m.pageDistance = 300; });
        var drag = Add<CarButtonDrag>(list, d => { d.rectTransfrom = content.GetComponent<RectTransform>(); d.pageDistance = 300; d.fixLimit = true; });
        Add<CarListView>(list, v => { v.carButtonsMaker = maker; v.carButtonDrag = drag; v.cars = g.cars; });

        // Runs after the tabs exist, so each redPoint that ThreeStateButton.Reset found is already
        // set when read here.
        Add<GarageUnlockCheck>(canvas, c =>
        {
            c.targetGarage = g;
            c.paintUnlockAvailable = g.paintButton.redPoint.gameObject;
            c.tyreUnlockAvailable = g.wheelButton.redPoint.gameObject;
            c.upgradeAvailable = g.upgredeButton.redPoint.gameObject;
            c.buyCarAvailable = g.buyCarButton.redPoint.gameObject;
        });
        var coins = Btn("Coins", canvas, null);
        // Add returns the Coins component after its setter has given it the label, so its OnShop
        // can be bound in the same expression.
        coins.onClick.AddListener(Add<Coins>(coins.gameObject, c => c.text = Label("CoinsText", coins.gameObject)).OnShop);
        var top = Obj("TopBar", canvas);
        var daily = Obj("DailyPanel", canvas, false);
        Label("DailyText", daily, "Daily bonus");
        // The close buttons capture the panel objects and only deactivate them; TopBarW gets the
        // same objects below.
        Btn("CloseDaily", daily, () => daily.SetActive(false));
        var first = Obj("FirstPurchasePanel", canvas, false);
        Label("FirstPurchaseText", first, "First purchase: get the gift cars");
        Btn("CloseFirstPurchase", first, () => first.SetActive(false));
        var topBar = Add<TopBarW>(top, t => { t.dailyPanel = daily; t.firstPurchasePanel = first; });
        Btn("Daily", top, topBar.OnDailyClick);
        Btn("FirstPurchase", top, topBar.OnFirstPuechaseClick);
        Add<RemoveAdButton>(Btn("RemoveAds", top, null).gameObject);
        Add<RestorePurchaseCheck>(Obj("Restore", canvas));
        Add<UnlockAnimate>(Img("LockIcon", canvas).gameObject);

        var info = Obj("InfoWindow", canvas, false);
        // InfoWindow and UnlockOffer start inactive; their buttons call into the components placed
        // on them.
        var window = Add<InfoWindowsCtrl>(info, w => w.infoText = Label("InfoText", info));
        Btn("OK", info, window.OnOk);
        var offer = Obj("UnlockOffer", canvas, false);
        var unlock = Add<NewUnlockItem>(offer, n => n.priceText = Label("OfferPrice", offer));
        Btn("CoinUnlock", offer, unlock.OnCoinClick);
        Btn("AdUnlock", offer, unlock.OnAdClick);
        // The offer is passed on so every paint row hands its purchase to the same NewUnlockItem.
        ItemList(canvas, unlock);

        var levels = Obj("LevelPanel", canvas);
        Add<LevelAndScenePanelControl>(levels);
        LevelWindow("CareerLevels", levels, false, false);
        LevelWindow("SchoolLevels", levels, true, false);
    }

    // A garage tab: a ThreeStateButton that finds its RedPoint and SelectedImage children (its Reset).
    static ThreeStateButton Tab(string name, GameObject parent)
    {
        // The button gets no listener; its children come before the ThreeStateButton so that
        // Reset, called here explicitly since Unity sends Reset only in the editor, can find them.
        var go = Btn(name, parent, null).gameObject;
        Img("RedPoint", go);
        Obj("SelectedImage", go, false);
        // changeButtonColor is set before Reset runs.
        var tab = Add<ThreeStateButton>(go, t => t.changeButtonColor = true);
        tab.Reset();
        return tab;
    }

    /// <summary>
    /// A bare slider, with no fill or handle objects.
    /// </summary>
    static Slider Bar(string name, GameObject parent) => Add<Slider>(Obj(name, parent));

    /// <summary>
    /// Each scroller is given its cell prefab at creation.
    /// </summary>
    static EnhancedScroller Scroller(string name, GameObject parent, EnhancedScrollerCellView cell) =>
        Add<EnhancedScroller>(Obj(name, parent), s => s.cellViewPrefab = cell);

    /// <summary>
    /// Shared by the list template and the car scroller cell; Choosed starts inactive, and
    /// clickButton is looked up on the object itself.
    /// </summary>
    static void PreviewParts(CarPreviewButton p, GameObject go, Garage g)
    {
        p.carView = Img("CarView", go);
        p.lockObj = Obj("Lock", go);
        p.choosedImage = Img("Choosed", go, false);
        p.clickButton = go.GetComponent<Button>();
        p.garage = g;
    }

    // Cell of the car scroller: a CarPreviewButton that BuyCarControl fills.
    static EnhancedScrollerCellView CarCell(Garage g) => Engine.Prefab("CarCell", go =>
    {
        Add<Image>(go);
        // The Button is added before CarPreviewButton so that PreviewParts finds it through
        // GetComponent.
        var button = Add<Button>(go);
        button.onClick.AddListener(Add<CarPreviewButton>(go, p => PreviewParts(p, go, g)).OnClick);
        // Added last; the lookup after Engine.Prefab returns this component.
        Add<EnhancedScrollerCellView>(go);
    }).GetComponent<EnhancedScrollerCellView>();

    // Cell of the paint or wheel scroller: a CarItemsView whose click asks the garage to put the item on.
    static EnhancedScrollerCellView ItemCell(string name) => Engine.Prefab(name, go =>
    {
        var icon = Add<Image>(go);
        // The lock object is a child that starts active.
        var view = Add<CarItemsView>(go, v => { v.icon = icon; v.lockObj = Obj("Lock", go); });
        Add<Button>(go).onClick.AddListener(view.OnClick);
    }).GetComponent<EnhancedScrollerCellView>();

    // The paint list of the garage's current car (ItemListCtrl rows cloned from the "Row" template). Nothing in the game
    // calls CreatList, so the scene fills it once here; a row's button calls ItemBuyButton.OnClick.
    static void ItemList(GameObject canvas, NewUnlockItem offer)
    {
        var shop = Obj("PaintList", canvas);
        var plane = Obj("Rows", shop);
        // Row is the template ItemListCtrl copies as copyobj.
        var row = Obj("Row", plane);
        // No listener here: listeners added with AddListener at run time are not copied when Unity
        // clones an object, so each cloned row gets its own below.
        Add<Button>(row);
        var rowButton = Add<ItemBuyButton>(row, r =>
        {
            // button holds the row's own Image, not its Button.
            r.button = Add<Image>(row);
            r.SelectImage = Img("Select", row);
            r.paintColor = Img("Color", row);
            r.carlock = Img("RowLock", row);
            r.needmoney = Label("RowPrice", row);
            r.type = ItemBuyButton.ItemType.paint;
            // Every row buys through the shared offer.
            r.buyUnlcokButton = offer;
        });
        var items = Add<ItemListCtrl>(shop, l =>
        {
            l.plane = plane.GetComponent<RectTransform>();
            l.copyobj = row;
            l.offectDistance = new Vector2(0, -60);
            l.itemType = ItemListCtrl.ItemType.paint;
        });
        // Set afterwards because the row's setter runs before the ItemListCtrl exists.
        rowButton.datalist = items;
        // Filled once the garage has listed its cars (its Awake), from the garage's own current car.
        DG.Tweening.DOVirtual.DelayedCall(0, () =>
        {
            // Fills the rows from the paint_list of the car that Garage.single reports as current.
            items.CreatList(Garage.single.GetNowCar().paint_list);
            // The foreach variable is fresh on each pass, so each listener calls OnClick on its
            // own row.
            foreach (var r in items.itemlist) r.GetComponent<Button>().onClick.AddListener(() => r.OnClick());
        });
    }
}
