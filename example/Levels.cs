// The level scenes (ingame, ingameSchool) and the prefabs they load: the bus with its cockpit, the
// mission steps with their bays, the HUD and driving controls, the flying gift and the scenery.
// Steps in order: place the bus, a tip, a stop where passengers board (0 0 40), a parking bay
// (20 0 80), a stop where they get off (0 0 120), a bay that drops the towed body (-20 0 160), success.
using System.Collections.Generic;
using System.Linq;
using CnControls;
using FluffyUnderware.Curvy;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Set in RegisterLevels and read when a level is built, so registration has to run before
    /// either ingame scene is built.
    /// </summary>
    static DancePeople teacherPrefab;

    static void RegisterLevels()
    {
        // Registered under the same key that Level passes to Resources.Load.
        Engine.RegisterPrefab("MobileCarControl", Engine.Prefab("MobileCarControl", CarControls));
        // Six LoadBar prefabs, such as "LoadBar/GasInfo", each a ParkInfo with a Bar image; bays
        // refer to them by key.
        foreach (var n in new[] { "Eat", "Package", "Gas", "Rest", "Police", "Hospital" })
            Engine.RegisterPrefab("LoadBar/" + n + "Info", Engine.Prefab(n + "Info", go => Add<ParkInfo>(go, p => p.bar = Img("Bar", go))));
        // The person prefabs are built once here and shared by every loader made from the
        // registered prefab.
        var students = new List<DancePeople> { Person("Student1"), Person("Student2"), Person("Student3") };
        teacherPrefab = Person("Teacher");
        Engine.RegisterPrefab("peoplePrefabLoader", Engine.Prefab("peoplePrefabLoader", go => Add<PeoplePrefabLoader>(go, l =>
        {
            l.dancePeoplePrefabList_Student = students;
            l.dancePeoplePrefabList_Teacher = new List<DancePeople> { teacherPrefab };
        })));
        // The ingame scene (school-bus and free mode) also holds free mode's checkpoint count and oil.
        Engine.RegisterScene("ingame", () => Level(true));
        Engine.RegisterScene("ingameSchool", () => Level(false));
    }

    /// <summary>
    /// Art("cam0") loads the sprite at "UI/cam0"; Resources.Load gives null for a path it can't
    /// find.
    /// </summary>
    static Sprite Art(string name) => Resources.Load<Sprite>("UI/" + name);
    /// <summary>
    /// A point on the parent's local ground plane, y = 0.
    /// </summary>
    static Transform P(string name, GameObject parent, float x, float z, float yaw = 0) => Point(name, parent, new Vector3(x, 0, z), yaw);

    static DancePeople Person(string name) => Engine.Prefab(name, go =>
    {
        Add<Animator>(go);
        // The mask comes from the "Ground" layer, the same one Station gives its grounding
        // component.
        Add<DancePeople>(go, d => d.groundLayer = LayerMask.GetMask("Ground"));
        // Both held objects start inactive.
        Add<RandomObjectInHand>(go, r => r.inHandObjects = new[] { Obj("Bag", go, false), Obj("Phone", go, false) });
    }).GetComponent<DancePeople>();

    // The driving controls: indicator, wiper, light, radio, horn and engine buttons, gauges, gear, schemes.
    static void CarControls(GameObject go)
    {
        // One sprite per state, named with its index: B("Lights", 3) loads "UI/Lights0",
        // "UI/Lights1" and "UI/Lights2"; the default of 2 loads two.
        TwoStateButton B(string n, int states = 2) =>
            Add<TwoStateButton>(Btn(n, go, null).gameObject, t => t.stateSprites = Enumerable.Range(0, states).Select(i => Art(n + i)).ToArray());
        Add<TruckUi>(go, u =>
        {
            u.leftFlashButton = B("LeftFlash"); u.rightFlashButton = B("RightFlash"); u.twoFlashButton = B("TwoFlash");
            u.wiperButton = B("Wiper"); u.carLightButton = B("Lights", 3); u.audioButton = B("Radio"); u.engineButton = B("Engine");
            u.trumpetButton = Btn("Horn", go, null);
            u.audioMusicText = Label("Track", go);
            u.carRunDir = Add<DpadAxis>(Obj("Gear", go));
            u.speedArrow = Obj("SpeedNeedle", go).transform; u.rpmArrow = Obj("RpmNeedle", go).transform; u.waterArrow = Obj("WaterNeedle", go).transform;
            u.speedText = Label("Speed", go, "0"); u.dirText = Label("Dir", go, "D");
        });
        // Arrows is the only scheme active at first; Arrows, Wheel, Tilt is the same order as the
        // CtrlChoose buttons in the pause panel.
        Add<CarControlUI>(go, c => c.contrls = new[] { Obj("Arrows", go), Obj("Wheel", go, false), Obj("Tilt", go, false) });
    }

    /// <summary>
    /// Builds one level scene; later components are handed objects made earlier, so the order of
    /// the blocks matters, and freeModeParts adds free mode's extra objects.
    /// </summary>
    static void Level(bool freeModeParts)
    {
        // The HUD root comes first so the minimap is awake before the points that register with it.
        var canvas = Obj("Canvas");
        var ground = Obj("Ground");
        // 400 by 400 and 1 thick, centred at -0.5, so the top face lies at y = 0.
        Box(ground, new Vector3(400, 1, 400), false, new Vector3(0, -0.5f, 0));
        Add<SetGameObjectLayer>(ground);

        // The bus: a root object; its pivot stands on the ground, its box clears it.
        var bus = Obj("Bus");
        var body = Add<Rigidbody>(bus);
        // A height of 2.7 around a centre of 1.65 spans y 0.3 to 3.0.
        Box(bus, new Vector3(3, 2.7f, 10), false, new Vector3(0, 1.65f, 0));
        Add<RCCCarControllerV2>(bus);
        Add<MiniMapPoint>(bus, p => p.type = MiniMapPoint.MiniPointType.Player);
        var cube = Obj("ParkCube", bus);
        // A trigger 3 by 10 spanning y 0.5 to 2.5.
        Box(cube, new Vector3(3, 2, 10), true, new Vector3(0, 1.5f, 0));
        Add<BusRoadInfo>(cube, r =>
        {
            // Three door points at x 2.5, 1 and 0 with z 3.5; four seats at x -0.8 from z 2 down
            // to -1, turned 180 degrees.
            r.doorPoints = new[] { P("Door0", bus, 2.5f, 3.5f), P("Door1", bus, 1, 3.5f), P("Door2", bus, 0, 3.5f) };
            r.seatPoints = Enumerable.Range(0, 4).Select(i => P("Seat" + i, bus, -0.8f, 2 - i, 180)).ToArray();
        });
        var cab = Obj("Cockpit", bus);
        var radio = Add<CarInsideRadio>(Obj("RadioBars", cab));
        radio.bars = Enumerable.Range(0, 4).Select(i => (RectTransform)Obj("Bar" + i, radio.gameObject).transform).ToArray();
        var wheel = Obj("SteeringWheel", cab).transform;
        var driver = Obj("Driver", cab);
        var animator = Add<Animator>(driver);
        // The driver's left hand is aimed at the steering wheel, offset 0.2 to its left.
        Add<SetIKPosition>(driver, s => { s.animator = animator; s.target = wheel; s.type = AvatarIKGoal.LeftHand; s.offset = new Vector3(-0.2f, 0, 0); });
        Add<TLJHear>(Obj("FrontWheels", bus));
        Add<CarMachineCtrl>(bus, c =>
        {
            c.leftBackLight = Obj("LeftLight", bus); c.rightBackLight = Obj("RightLight", bus);
            c.backRunLight = Obj("ReverseLight", bus); c.breakLight = Obj("BrakeLight", bus);
            c.nearLight = Obj("NearLight", bus, false); c.farLight = Obj("FarLight", bus, false);
            c.swperLeft = Obj("WiperLeft", bus).transform; c.swperRight = Obj("WiperRight", bus).transform;
            // Both extra wiper lists share one empty array.
            c.additionSwperLeftList = c.additionSwperRightList = new Transform[0];
            c.engineSmoke = Add<ParticleSystem>(Obj("EngineSmoke", bus));
            c.leftFlashUiLight = Img("LeftFlashUi", cab); c.rightFlashUiLight = Img("RightFlashUi", cab);
            c.nearUiLight = Img("NearUi", cab); c.farUiLight = Img("FarUi", cab); c.noLightUi = Img("NoLightUi", cab);
            c.dirText = Label("CabDir", cab); c.speedText = Label("CabSpeed", cab);
            c.steeringWheel = wheel; c.radioui = radio;
            c.insideSpeedArrow = Obj("CabSpeedNeedle", cab).transform; c.insideRpmArrow = Obj("CabRpmNeedle", cab).transform;
            c.insideWaterArrow = Obj("CabWaterNeedle", cab).transform;
            c.flashSoundClip = Resources.Load<AudioClip>("Sounds/flash"); c.breakSoundClip = Resources.Load<AudioClip>("Sounds/brake");
        });
        var shell = Obj("Body", bus);
        foreach (var n in new[] { "Shell", "Windows", "Seats" }) Add<MeshRenderer>(Obj(n, shell));
        // The shell's renderers are created, yet bodyMesh starts empty.
        Add<SetDonCastShadow>(shell, s => s.bodyMesh = new List<MeshRenderer>());
        var trailer = Obj("Trailer", bus);
        trailer.transform.localPosition = new Vector3(0, 0, -11);
        Add<Rigidbody>(trailer);
        // The CharacterJoint links the trailer to the bus's Rigidbody, the one returned by the
        // first Add on the bus.
        Add<CharacterJoint>(trailer, j => j.connectedBody = body);
        // pos repeats the trailer's local offset, (0, 0, -11).
        Add<Trailer>(trailer, t => { t.center = Point("Center", trailer, new Vector3(0, 1, 0)); t.pos = new Vector3(0, 0, -11); });
        Add<PartyBus>(bus, p =>
        {
            p.body = new Material { name = "BusBody" }; p.wheel = new Material { name = "BusWheel" };
            // The car name comes from Main's user data rather than from this scene.
            p.CarName = Main.Sington().GetUserData().nowcar; p.nowConnetBody = trailer;
        });
        var rigObj = Obj("CameraRig", bus);
        var rig = Add<FollowCamera>(rigObj);
        foreach (var n in new[] { "Camera1", "CarBack", "LeftBus", "GetOnBus", "FrontEndBus" })
            Add<Camera>(Obj(n, rigObj, n == "CarBack"), c => c.tag = "MainCamera");
        // Find searches the rig's children, so CarBack is found by its object name.
        rigObj.transform.Find("CarBack").localPosition = new Vector3(0, 4, -12);

        // The HUD.
        var ui = Add<CarParkUICtrl>(canvas);
        ui.gameTimeText = Label("Time", canvas, "00:00");
        ui.passenge = Label("Passengers", canvas, "0");
        ui.giftsCount = Add<TextChangeAnimation>(Label("Gifts", canvas, "0").gameObject);
        ui.blackmask = Img("BlackMask", canvas).gameObject;
        var fps = Label("FPS", canvas);
        Add<ShowTestInfo>(fps.gameObject, s => s.info = fps);
        Add<MiniMap>(Obj("MiniMap", canvas), m => m.scale = 0.5f);
        var info = Obj("MissionInfo", canvas, false);
        ui.missionInfoUI = Add<MissionInfoUI>(info, m => { m.infoText = Label("Text", info); m.successMark = Img("Done", info).gameObject; m.failMark = Img("Failed", info).gameObject; });
        ui.infoText = Label("Text", Panel("ShowInfo", canvas));
        ui.fail = Panel("Fail", canvas);
        ui.OverInfo = Label("OverInfo", ui.fail);
        var win = ui.win = Panel("win", canvas);
        // Each bonus label starts at "0" and gets its own TextChangeAnimation.
        Text Bonus(string n) { var t = Label(n, win, "0"); Add<TextChangeAnimation>(t.gameObject); return t; }
        ui.starBonue = Bonus("StarBonus"); ui.timeBonus = Bonus("TimeBonus"); ui.totalBonus = Bonus("TotalBonus");
        // Each info label carries a Sub label as a child.
        ui.starInfo = Label("StarInfo", win); Label("Sub", ui.starInfo.gameObject);
        ui.timeInfo = Label("TimeInfo", win); Label("Sub", ui.timeInfo.gameObject);
        var pause = ui.pause = Panel("Pause", canvas);
        Add<ButtonScaleTween>(Btn("PauseButton", canvas, ui.OpenPause).gameObject);
        Btn("Resume", pause, ui.ClosePause);
        var choose = Add<CtrlChoose>(Obj("CtrlChoose", pause));
        // Index i pairs each button with a pick: Buttons calls Choose1, SteeringWheel Choose2,
        // Tilt Choose3; yess keeps their Yes images in that same order.
        UnityAction[] picks = { choose.Choose1, choose.Choose2, choose.Choose3 };
        choose.yess = new[] { "Buttons", "SteeringWheel", "Tilt" }.Select((n, i) => Img("Yes", Btn(n, choose.gameObject, picks[i]).gameObject).gameObject).ToArray();
        // The three bus buttons start inactive.
        ui.onBusButton = Btn("OnBus", canvas, ui.OnBusButtonClicked, false);
        ui.offBusButton = Btn("OffBus", canvas, ui.OffBusButtonClicked, false);
        ui.startBusButton = Btn("StartBus", canvas, ui.StartBusButtonClicked, false);
        Add<ButtonScaleTween>(ui.startBusButton.gameObject);
        var cash = Obj("Cash", canvas, false);
        ui.cashAnim = Add<GetRewardAnim>(cash);
        ui.cashAnimText = Label("CashText", cash);
        ui.giftTypes = new[] { Img("MoneyIcon", cash).gameObject, Img("FoodIcon", cash).gameObject };
        // Two camera buttons, for CarBack and Camera1, the names of two of the rig's cameras.
        ui.cameraButtons = new[] { "CarBack", "Camera1" }.Select(n =>
        {
            var b = Btn("Cam" + n, canvas, null);
            var cam = Add<CarCameraButton>(b.gameObject, c => c.cameraName = n);
            // The listener reads cam.cameraName when clicked, so a later change to that field
            // changes which camera it picks.
            b.onClick.AddListener(() => rig.ChangeCameraByName(cam.cameraName, true));
            return Add<TwoStateButton>(b.gameObject, t => t.stateSprites = new[] { Art("cam0"), Art("cam1") });
        }).ToArray();
        Panel("DoorMove", canvas);

        // The driving controls come from the MobileCarControl prefab; the HUD shows them while the bus may drive.
        var truck = ((GameObject)Object.Instantiate(Resources.Load("MobileCarControl"))).GetComponent<TruckUi>();
        // Renames the clone's object, dropping the "(Clone)" suffix Instantiate adds, so it keeps
        // the prefab's name.
        truck.name = "MobileCarControl";
        ui.gameUIControl.Add(truck.gameObject);

        // The rule is given the bus, the rig, the HUD and the controls, all built above, so it has
        // to come after them.
        var rule = Add<CarParkGameRule>(Obj("GameRule"), r =>
        {
            r.userCar = bus; r.followCamera = rig; r.uiCtrl = ui; r.truckUI = truck;
            r.musicList = new[] { "Radio1", "Radio2", "Radio3" };
        });
        // The HUD gets a reference back to the rule.
        ui.gameRule = rule;
        Add<BGMStayCtrl>(rule.gameObject, b => b.MusicName = "InGame");

        // The steps. The bus is placed 3 above the first node, i.e. on the ground.
        var mission = Obj("Mission");
        GameObject Node(string n, float x, float z) { var go = Obj(n, mission); go.transform.position = new Vector3(x, 0, z); return go; }
        var place = Node("SetCarPosition", 0, 0);
        place.transform.position = new Vector3(0, -3, 0);
        // The View child is created with the node.
        var setPos = Add<SetCarPositionNode>(place, s => s.view = Obj("View", place));
        var tipNode = Node("TipNode", 0, 0);
        var tip = Add<TipNode>(tipNode, t => { t.nodeName = "Tip"; t.tip = Label("TipPanel", tipNode, "Drive into each bay in turn. Tap to go on.").gameObject; });

        var on = Node("GetOnBus", 0, 40);
        var onStation = Station(on);
        Add<LightChange>(Add<Light>(Obj("PartyLight", onStation)).gameObject);
        // A copy of the shared teacher prefab, placed on the station with its local pose kept.
        var teacher = Object.Instantiate(teacherPrefab);
        teacher.transform.SetParent(onStation.transform, false);
        var getOn = Add<GetOnBusNode>(on, g =>
        {
            // A bay with the Rest bar; the start point is 1 behind the node, the end at its
            // centre.
            g.parkAre = Bay(on, "LoadBar/RestInfo"); g.startPoint = P("Start", on, 0, -1); g.endPoint1 = P("End", on, 0, 0);
            // Two people wait here, while Spots makes three spots.
            g.smoke = Smoke(on); g.peoplePositions = Spots(on, true); g.waitPeopleCount = 2; g.brakeSoundName = "air_Brake";
            g.parents = Obj("Parents", onStation); g.teachers = new[] { teacher };
            g.busStation = onStation; g.busStationPost = Obj("Post", onStation);
        });

        // This bay gets no LoadBar prefab, so its parkinfo stays null; gas is set for it.
        var park = Node("ParkCar", 20, 80);
        var sign = Obj("Sign", park);
        Add<MeshRenderer>(sign);
        Add<Pai>(sign);
        var parkCar = Add<ParkCarNode>(park, p =>
        {
            p.parckAre = Bay(park, null); p.gas = true;
            // End1 lies 0.5 ahead of the node, End2 at its centre.
            p.startPoint = P("Start", park, 0, -1); p.endPoint1 = P("End1", park, 0, 0.5f); p.endPoint2 = P("End2", park, 0, 0);
        });

        var off = Node("GetOffBus", 0, 120);
        var offStation = Station(off);
        var lamp = Obj("Lamp", offStation);
        Add<MeshRenderer>(lamp);
        Add<SetParent>(lamp);
        // The projector is added to the lamp itself and handed to LampCull.
        Add<LampCull>(lamp, l => l.light = Add<Projector>(lamp));
        var door = Obj("ColorDoor", offStation);
        Add<MeshRenderer>(door);
        Add<ColorDoor>(door);
        Add<GetColorData>(door, g => g.nowColor = new Color(1, 0.5f, 0.25f, 1));
        // Weather is a scene root; the rain is its child, reached through the component's own
        // gameObject in the setter.
        var weather = Add<SceneChanger>(Obj("Weather"), s => s.rain = Add<ParticleSystem>(Obj("Rain", s.gameObject)).gameObject);
        var shelter = Obj("Shelter", off);
        // A trigger 12 wide and 24 long, from the ground up to y 6.
        Box(shelter, new Vector3(12, 6, 24), true, new Vector3(0, 3, 0));
        Add<NoRainTrigger>(shelter, n => n.sceneChanger = weather);
        var getOff = Add<GetOffBusNode>(off, g =>
        {
            g.parkAre = Bay(off, "LoadBar/RestInfo"); g.startPoint = P("Start", off, 0, -1); g.endPoint1 = P("End", off, 0, 0);
            // Two people get off; Spots(off, false) fills the get-off list.
            g.smoke = Smoke(off); g.peoplePositions = Spots(off, false); g.peopleNumber = 2;
            g.busStation = offStation; g.busStationPost = Obj("Post", offStation);
        });

        // The last bay, at (-20, 0, 160), uses the Package bar.
        var drop = Node("UnlockBody", -20, 160);
        var unlock = Add<UnlockBodyNode>(drop, u => u.parckAre = Bay(drop, "LoadBar/PackageInfo"));
        var success = Add<SuccessNode>(Node("Success", 0, 0));
        rule.missionList = new List<MissionNode> { setPos, tip, getOn, parkCar, getOff, unlock, success };

        // Side goals (stars 1 and 2): no hard hit on an NPC car; 100 m driven or the second paint.
        var goals = Obj("SideGoals");
        // Only hits on NPC cars count, for side goal 1.
        Add<CarHitDetect>(Obj("NoHit", goals), h => { h.onlyNpc = true; h.missionId = 1; });
        // This detector and the paint one below share missionId 2.
        Add<CarDistanceDetect>(Obj("Distance", goals), d => { d.distance = 100; d.missionId = 2; });
        Add<CarNeedDetect>(Obj("Paint", goals), n => { n.needPaint = true; n.paintId = 2; n.missionId = 2; });
        var npc = Obj("NpcCar");
        // The NPC car stands at z 20, between the start and the first stop at z 40.
        npc.transform.position = new Vector3(0, 0, 20);
        npc.layer = LayerMask.NameToLayer("NpcCar");
        // A solid box 2.5 by 5 and 2 high.
        Box(npc, new Vector3(2.5f, 2, 5), false, new Vector3(0, 1, 0));

        // The gift is built in both modes.
        Gift(canvas, freeModeParts);
        if (freeModeParts)
        {
            Add<FreeModeCheckPointManager>(Obj("CheckPoints"));
            // Built at run time: one mode holding a default OilData.
            var modes = ScriptableObject.CreateInstance<ModeData>();
            modes.modes = new[] { new ModeItem { oilData = new OilData() } };
            Add<OilAdder>(Obj("OilAdder"), o => o.modeData = modes);
        }

        // An editor helper left in the level: it picks the start among the spots and deletes the rest.
        var creator = Obj("LevelCreator");
        Add<LevelCreator>(creator, c =>
        {
            // Six spots 10 apart along x, from 0 to 50, at z 200.
            c.missionlist = Enumerable.Range(0, 6).Select(i => { var s = Obj("Spot" + i, creator); s.transform.localPosition = new Vector3(10 * i, 0, 200); return s; }).ToList();
            c.finallist = Enumerable.Range(0, 2).Select(i => Obj("Final" + i, creator)).ToList();
            c.startpoint = Obj("StartPoint", creator).transform;
        });
    }

    // The flying gift: three paths, the gift that follows one, its dialog, and the rewards with their popups.
    static void Gift(GameObject canvas, bool freeModeParts)
    {
        var fly = Obj("FlyReward");
        // Three paths, each A, B, C running from x -60 to 60 at heights 20 to 25; i moves them
        // forward by 40, so Path2 runs at z 100, 120, 100.
        var paths = Enumerable.Range(0, 3).Select(i =>
        {
            var path = Add<CurvySplineBase>(Obj("Path" + i, fly));
            Point("A", path.gameObject, new Vector3(-60, 20, 20 + 40 * i)); Point("B", path.gameObject, new Vector3(0, 25, 40 + 40 * i)); Point("C", path.gameObject, new Vector3(60, 20, 20 + 40 * i));
            return path;
        }).ToList();
        // The gift is a Button with its Image under FlyReward, with no listener until
        // FlyRewardControl exists.
        var gift = Btn("Gift", fly, null);
#pragma warning disable CS0618 // the game marks FlyFollowSpline obsolete, yet its gift flies with it
        var follow = Add<FlyFollowSpline>(gift.gameObject, f => f.Speed = 15);
#pragma warning restore CS0618

        var dlg = Panel("DialogPanel", canvas);
        var dialog = Add<DialogPanel_FlyReward>(dlg, d =>
        {
            d.info = Label("Info", dlg); d.noADImage = Img("AdImage", dlg); d.noADSprite = Art("noAd"); d.nomalSprite = Art("gift");
            // The dialog's buttons are bound to the component's own methods; the setter runs after
            // AddComponent, so d already exists.
            d.ok = Btn("OK", dlg, d.OnOK).gameObject; d.no = Btn("No", dlg, d.OnNo).gameObject; d.closeButton = Btn("Close", dlg, d.Close).gameObject;
            var yes = Btn("Yes", dlg, null);
            // The ad button: a reward calls the dialog's OnWatchAdSucceed, and no available ad
            // calls OnNoAD.
            var watch = Add<WatchAdWitchTwoStates_FlyReward>(yes.gameObject, w =>
            {
                w.availableObject = Img("AdReady", yes.gameObject).gameObject; w.noAvailableObject = Img("NoAdReady", yes.gameObject).gameObject;
                w.OnReward.AddListener(d.OnWatchAdSucceed); w.onNoAvailable.AddListener(d.OnNoAD);
            });
            yes.onClick.AddListener(watch.OnClickWatchVideo);
            d.yes = yes.gameObject;
        });

        var rewardsObj = Obj("FlyRewards");
        var rewards = Add<FlyRewards>(rewardsObj);
        (Text, GetRewardAnim) Popup(string n) { var go = Obj(n, canvas, false); return (Label("Text", go), Add<GetRewardAnim>(go)); }
        // Gets the FlyRewards and all five popups; money, oil and food also get sound effect
        // names, gold and HP none.
        Add<FlyRewardsDemo>(rewardsObj, d =>
        {
            d.FlyRewardsAciton = rewards;
            (d.moneyRewardText, d.moneyRewarAnim) = Popup("MoneyReward"); d.moneySoundEffect = "Buy";
            (d.goldRewardText, d.goldRewarAnim) = Popup("GoldReward");
            (d.hpRewardText, d.hpRewarAnim) = Popup("HpReward");
            (d.oilText, d.oilRewardAnim) = Popup("OilReward"); d.oilSoundEffect = "Oil";
            (d.foodText, d.foodRewardAnim) = Popup("FoodReward"); d.foodSoundEffect = "Food";
        });

        var control = Add<FlyRewardControl>(fly, c =>
        {
            c.dialogPanel_FlyReward = dialog; c.flyingGift = gift.gameObject; c.pathList = paths;
            // The interval and the current time both start at 40.
            c.intervalTime = c.nowTime = 40;
            // A successful ad on the gift calls a random reward through FlyRewards.
            c.watchAdSucceedEvents.AddListener(rewards.InvokeRandomAction);
        });
        // Tapping the flying gift and the end of its flight both report to FlyRewardControl.
        gift.onClick.AddListener(control.OnClickGift);
        follow.overEvents.AddListener(control.ShowOver);
    }

    // A bay: the centre and four sides, each a trigger box with ParkTriger; bar is its LoadBar prefab.
    static ParkArea Bay(GameObject node, string bar)
    {
        // The bay is also a minimap point.
        var go = Obj("Bay", node);
        Add<MiniMapPoint>(go);
        ParkTriger T(string n, float x, float z, float w, float l)
        {
            var t = Obj(n, go);
            t.transform.localPosition = new Vector3(x, 0, z);
            // Each trigger is 4 high, from the ground up.
            Box(t, new Vector3(w, 4, l), true, new Vector3(0, 2, 0));
            return Add<ParkTriger>(t);
        }
        return Add<ParkArea>(go, a =>
        {
            // Loaded from Resources by its key, or null when no bar is given.
            a.parkinfo = bar == null ? null : (GameObject)Resources.Load(bar);
            a.center = T("center", 0, 0, 2, 2);
            // The inner faces of Left and Right at x ±3.0 and of Front and Back at z ±7.0 leave 6
            // by 14 inside, around the bus's 3 by 10 box; the centre is 2 by 2.
            a.Sides = new[] { T("Left", -3.5f, 0, 1, 14), T("Right", 3.5f, 0, 1, 14), T("Front", 0, 7.5f, 8, 1), T("Back", 0, -7.5f, 8, 1) };
        });
    }

    // A bus station beside the bay, set down onto the ground at start (SetGroundPosition is internal to the game).
    static GameObject Station(GameObject node)
    {
        var s = Obj("Station", node);
        // 7 to the side of the node and 0.8 up before it is grounded.
        s.transform.localPosition = new Vector3(7, 0.8f, 0);
        // Looked up by name in the assembly of CarParkGameRule; the field names below are strings
        // too, so a rename in the game only shows up at run time.
        var type = typeof(CarParkGameRule).Assembly.GetType("SetGroundPosition");
        var ground = s.AddComponent(type);
        type.GetField("setTOGroundStart").SetValue(ground, true);
        // GetMask returns an int; the cast boxes a LayerMask, the type the field's SetValue needs.
        type.GetField("groundLayer").SetValue(ground, (LayerMask)LayerMask.GetMask("Ground"));
        return s;
    }

    static GameObject Smoke(GameObject node)
    {
        // Starts inactive.
        var s = Obj("Smoke", node, false);
        Add<ParticleSystem>(s);
        return s;
    }

    // Three spots on the kerb beside the bay, where passengers wait or get off.
    static PeoplePositions Spots(GameObject node, bool getIn)
    {
        var p = Add<PeoplePositions>(Obj("PeoplePositions", node));
        // Entry spots sit at local z 2, 3 and 4 with x 5, turned -90; get-off spots sit at z -1,
        // -2 and -3, turned 90.
        for (int i = 0; i < 3; i++)
            (getIn ? p.emptyGetInPosition : p.emptyGetOffPosition).Add(P("Spot" + i, p.gameObject, 5, getIn ? 2 + i : -1 - i, getIn ? -90 : 90));
        return p;
    }
}
