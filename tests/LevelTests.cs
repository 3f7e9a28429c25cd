using System.Linq;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shared by the level tests: the host's level scenes and what the game's level code holds.
public abstract class LevelTest : GameTest
{
    protected static CarParkGameRule Rule => CarParkGameRule.single;
    protected static InGameMission Mission => Rule.ingameMission;
    protected static GameObject Bus => Find("Bus");
    protected static RCCCarControllerV2 Controller => Bus.GetComponent<RCCCarControllerV2>();
    protected static void NoException() => Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));

    // Loads a level and taps its opening tip away once it may be dismissed.
    protected static void Open(string scene = "ingameSchool") => Cmd("load " + scene, "wait 5", "tap");
}

// A level's steps to the win panel, the side goals and the HUD.
public class LevelTests : LevelTest
{
    [Fact]
    public void Level_BusParksInEachBayInTurnCarriesPassengersAndWins()
    {
        Cmd("load ingameSchool", "wait 3.5");
        Assert.True(Shown("TipPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("StartBus"));
        Assert.False(Controller.engineRunning);
        Cmd("tap");
        Assert.True(Shown("TipPanel"));
        Cmd("wait 1", "tap", "click StartBus");
        Assert.False(Shown("TipPanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Controller.engineRunning);

        // The stop: the bus pulls in, then waits with time stopped for the on-bus button.
        Cmd("move Bus 0 0 40", "wait 4");
        Assert.True(Shown("OnBus"));
        Assert.Equal(0, Time.timeScale);
        Cmd("click OnBus", "wait 10");
        Assert.Equal("2", Txt("Passengers"));
        Assert.Equal(2, Bus.GetComponentsInChildren<DancePeople>().Length);

        // After the parking bay the bus drives on.
        Cmd("move Bus 20 0 80", "wait 2", "axis Vertical 1", "wait 0.5", "axis Vertical 0");
        Assert.True(Controller.speed > 0);
        Cmd("move Bus 0 0 120", "wait 4");
        Assert.True(Shown("OffBus"));
        Cmd("click OffBus", "wait 10");
        Assert.Equal("0", Txt("Passengers"));
        var left = Object.FindObjectsOfType<DancePeople>().Where(p => p.transform.parent == null).ToList();
        Assert.Equal(2, left.Count);
        Assert.All(left, p => Assert.InRange(p.transform.position.x, 4.4f, 5.6f));

        int before = User.money;
        Cmd("move Bus -20 0 160", "wait 2");
        Assert.True(Shown("win"));
        Assert.Null(Find("Trailer").GetComponent<CharacterJoint>().connectedBody);
        Assert.Equal("Stars 2/3", Txt("StarInfo"));
        Assert.Equal(before + int.Parse(Txt("TotalBonus")), User.money);
        Assert.Equal(2, PlayerPrefs.GetInt("schoollevel1_nowStars"));
        Assert.Equal(1, PlayerPrefs.GetInt("schoollevel2_isunlcok"));
        Assert.Equal(2, GameConfiguration.GetNowUnLockStar());
        NoException();

        Cmd("load LevelSelect", "wait 1");
        var icons = Object.FindObjectsOfType<LevelIcon>();
        Assert.Equal(2, icons.Single(i => i.level == 1).starCount);
        Assert.False(icons.Single(i => i.level == 2).islock);
        Assert.True(icons.Single(i => i.level == 3).islock);
    }

    [Fact]
    public void SideGoals_HardNpcHitFailsItsStarAndDistanceCompletesOne()
    {
        Open();
        Cmd("click StartBus");
        var body = Bus.GetComponent<Rigidbody>();
        Assert.True(Mission.stars[1]);

        // A soft knock (about 3 m/s) on the NPC car is not a hit; one of 15 m/s or more is.
        Bus.transform.position = new Vector3(0, 0, 11);
        body.velocity = new Vector3(0, 0, 5);
        Cmd("wait 1");
        Assert.Equal(0, Mission.totalHitTimes);
        Assert.True(Mission.stars[1]);
        Bus.transform.position = new Vector3(0, 0, 8);
        body.velocity = new Vector3(0, 0, 20);
        Cmd("wait 0.5");
        body.velocity = Vector3.zero;
        Assert.Equal((1, 1), (Mission.totalHitTimes, Mission.npcHitTimes));
        Assert.False(Mission.stars[1]);
        Assert.Equal("Star 1 failed", Txt("MissionInfo/Text"));
        Assert.True(Shown("MissionInfo/Failed"));

        // Backing away from the bays for 15 s covers more than 100 m.
        Assert.False(Mission.stars[2]);
        Cmd("axis Vertical -1", "wait 15", "axis Vertical 0");
        Assert.True(Mission.totalRunDistance > 100);
        Assert.True(Mission.stars[2]);
        Assert.Equal(1, Mission.starCount);
        Assert.Equal("Star 2 complete", Txt("MissionInfo/Text"));
        NoException();
    }

    [Fact]
    public void Hud_TimerPauseStartButtonInfoFailOnceAndRewardsPaidWhenTheAnimationEnds()
    {
        Cmd("load ingame", "wait 2.5");
        Assert.Equal("00:02", Txt("Time"));
        Assert.Null(Find("BlackMask"));
        Cmd("click StartBus");
        Assert.False(Shown("StartBus"));
        Assert.True(Controller.engineRunning);
        Assert.Contains("Sound: enginestart", Engine.Log);
        Cmd("wait 2", "tap");

        Cmd("click PauseButton");
        Assert.True(Shown("Pause"));
        Cmd("click Resume", "wait 0.6");
        Assert.False(Shown("Pause"));

        var ui = Rule.uiCtrl;
        ui.ShowInfo("Out of time");
        Cmd("wait 0.1");
        Assert.True(Shown("ShowInfo"));
        Assert.Equal("Out of time", Txt("OverInfo"));
        ui.OpenFail();
        Assert.True(Shown("Fail"));
        Find("Fail").SetActive(false);
        ui.OpenFail();
        Assert.False(Find("Fail").activeSelf);

        int money = User.money;
        // A free-mode gift: its icon shows, the checkpoint reward multiplies it a second before the end.
        FreeModeCheckPointManager.single.triggerInCount = 3;
        ui.ShowGitfReward(5, 1);
        Assert.True(Shown("FoodIcon"));
        Assert.False(Find("MoneyIcon").activeSelf);
        Cmd("wait 1.1");
        Assert.Equal(money + 5 * User.freeModeCheckPointReward, User.money);
        Cmd("wait 0.6");
        Assert.Equal("3", Txt("Gifts"));
        NoException();
    }

    // The steps' rules: a bay holds only while no side is touched; the drop bay unhitches the towed body.
    [Fact]
    public void Bay_TouchingASideResetsTheHoldAndLeavingTheCentreCountsAFailedPark()
    {
        Open();
        var drop = Rule.missionList.OfType<UnlockBodyNode>().Single();
        drop.MissionStart();
        Cmd("move Bus -22 0 160", "wait 1");
        Assert.Equal(1, drop.parckAre.center.hitCount);
        Assert.Equal(0, drop.parckAre.time);
        Assert.False(drop.parckAre.succeed);
        Cmd("move Bus -20 0 100", "wait 0.1");
        Assert.Equal(1, Mission.parkFailTimes);
        Cmd("move Bus -20 0 160", "wait 0.3");
        Assert.False(drop.parckAre.succeed);
        Assert.True(Shown("PackageInfo(Clone)"));
        Cmd("wait 0.3");
        Assert.True(drop.parckAre.succeed);
        Assert.False(drop.isActive);
        var trailer = Find("Trailer");
        Assert.Null(trailer.GetComponent<CharacterJoint>().connectedBody);
        Assert.True(trailer.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(new Vector3(0, 3, -8), Find("CameraRig/CarBack").transform.localPosition);
        Assert.Contains("Sound: BodyConnect", Engine.Log);
    }

    // School-bus mode (scene ingame): no start button, and the door opens at a stop without the on-bus button.
    [Fact]
    public void SchoolBusMode_BoardsWithoutButtonsAndKeepsItsOwnLevelRecords()
    {
        PlayerPrefs.SetInt("IsSchoolBusMode", 1);
        Open("ingame");
        Assert.False(Shown("StartBus"));
        Assert.True(Controller.engineRunning);
        Cmd("move Bus 0 0 40", "wait 4");
        Assert.False(Shown("OnBus"));
        Assert.Equal(1, Time.timeScale);
        Cmd("wait 8");
        Assert.Equal("2", Txt("Passengers"));

        // The win keeps the best stars of the mode's own level and opens its next one.
        Main.Sington().GetNowLevelData(1).nowStars = 3;
        NotificationCenter.DefaultCenter.PostNotification(Rule, "MissionComplete");
        Assert.Equal(3, PlayerPrefs.GetInt("level1_nowStars"));
        Assert.Equal(1, PlayerPrefs.GetInt("level2_isunlcok"));
        Assert.Equal(0, PlayerPrefs.GetInt("schoollevel2_isunlcok"));
        float time = Rule.time;
        Cmd("wait 1");
        Assert.Equal(time, Rule.time);
        Assert.False(Bus.GetComponent<RCCCarControllerV2>().canControl);
    }

    // Free mode (scene ingame): the bus is not placed, and a finished stop pays the free-mode reward.
    [Fact]
    public void FreeMode_StopPaysItsRewardBeforeTheNextStep()
    {
        PlayerPrefs.SetInt("IsFreeMode", 1);
        Cmd("load ingame");
        Bus.transform.position = new Vector3(30, 0, 0);
        Cmd("wait 5", "tap", "click StartBus", "move Bus 0 0 40", "wait 4", "click OnBus");
        int money = User.money;
        Cmd("wait 8");
        var park = Rule.missionList.OfType<ParkCarNode>().Single();
        Assert.False(park.isActive);
        Assert.True(Shown("Cash"));
        Cmd("wait 2");
        Assert.Equal(money + Rule.freeModeMissionReward, User.money);
        Assert.True(park.isActive);

        // A free-mode win pays its bonus but keeps no level record.
        money = User.money;
        NotificationCenter.DefaultCenter.PostNotification(Rule, "MissionComplete");
        Assert.True(User.money > money);
        Assert.Equal(0, PlayerPrefs.GetInt("schoollevel1_nowStars"));
        Assert.Equal(0, PlayerPrefs.GetInt("schoollevel2_isunlcok"));
    }

    [Fact]
    public void CarNeed_CompletesItsStarOnlyWithTheRequiredPaint()
    {
        Cmd("load ingameSchool", "wait 2.5");
        Assert.False(Mission.stars[2]);
        GDECarData car;
        GDEItemData paint;
        Main.Sington().GetGameDate().TryGetCustom("car1", out car);
        Main.Sington().GetGameDate().TryGetCustom("car1_Paint2", out paint);
        car.nowpaint = paint;
        Cmd("load ingameSchool", "wait 2.5");
        Assert.True(Mission.stars[2]);
        var need = Object.FindObjectOfType<CarNeedDetect>();
        need.wheelId = 2;
        need.GetExData();
        Assert.Equal(2, need.exData["wheelId"]);
    }

    // A passenger's walk: the older entry point starts again from the first point, and the way back
    // to a point behind sums the segments in between.
    [Fact]
    public void Passenger_WalkStartsAtTheFirstPointAndMeasuresTheWayBack()
    {
        Open();
        var walker = Object.FindObjectOfType<DancePeople>();
        var points = new[] { 0, 10, 30, 60 }.Select(z => Host.Point("P" + z, null, new Vector3(0, 0, z))).ToArray();
        walker.WalkToTarget(points, false);
        walker.FinishWalk();
        walker.WalkToTarget(points, false);
        Assert.Equal(0, walker.nowPoint);
        walker.transform.position = new Vector3(0, 0, 40);
        walker.nowPoint = 3;
        Assert.Equal(-40, walker.GetDistanceOffset(points[0]), 3);
        walker.transform.position = new Vector3(0, 0, 5);
        walker.nowPoint = 1;
        Assert.Equal(-5, walker.GetDistanceOffset(points[0]), 3);
    }
}
