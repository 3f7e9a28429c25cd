using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The flying gift (FlyRewardControl, FlyFollowSpline, DialogPanel_FlyReward, the ad button,
// FlyRewards and FlyRewardsDemo with their GetRewardAnim popups).
public class GiftTests : LevelTest
{
    static FlyRewards Rewards => Find("FlyRewards").GetComponent<FlyRewards>();
    static FlyRewardsDemo Demo => Find("FlyRewards").GetComponent<FlyRewardsDemo>();

    [Fact]
    public void Gift_CountsDownFliesItsPathAndOnlyAWatchedAdCreditsAReward()
    {
        Open();
        var gift = Find("Gift");
        Assert.False(gift.activeSelf);
        Cmd("wait 36");
        Assert.False(gift.activeSelf);
        Cmd("wait 2");
        Assert.True(gift.activeSelf);
        Assert.Equal("GIFT", MasterAudio.OnlyPlaylistController.PlaylistName);
        var from = gift.transform.position;
        Cmd("wait 1");
        var at = gift.transform.position;
        Assert.True(at.x - from.x > 10);
        // On the first leg of one of the three paths: from (-60, 20, z0) up to (0, 25, z0 + 20).
        Assert.Contains(new[] { 20f, 60f, 100f }, z0 => System.Math.Abs(z0 + 20 * (at.x + 60) / 60 - at.z) < 0.01f);
        Assert.Equal(20 + 5 * (at.x + 60) / 60, at.y, 2);

        // No ad: the question turns into the "No Ad Available" tip and nothing is credited.
        int money = User.money;
        Cmd("click Gift", "wait 0.2");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("DialogPanel/Yes") && Shown("DialogPanel/No"));
        Assert.False(Find("DialogPanel/OK").activeSelf);
        Assert.True(Shown("NoAdReady"));
        Cmd("click Yes", "wait 0.2");
        Assert.StartsWith("No Ad Available", Txt("DialogPanel/Info"));
        Assert.False(Find("DialogPanel/Info").activeSelf);
        Assert.True(Shown("DialogPanel/OK"));
        Assert.Equal("UI/noAd", Find("AdImage").GetComponent<Image>().overrideSprite.name);
        Cmd("click OK");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("DialogPanel"));
        Assert.True(gift.activeSelf);
        Assert.Equal(money, User.money);

        // With an ad: the ad button swaps its look; the watched ad picks a reward, paid when its popup ends.
        SDKManager.Instance().adReady = true;
        Cmd("click Gift", "wait 0.2");
        Assert.True(Shown("AdReady"));
        Assert.False(Find("NoAdReady").activeSelf);
        Cmd("click Yes");
        Assert.False(gift.activeSelf);
        Assert.Equal("InGame", MasterAudio.OnlyPlaylistController.PlaylistName);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("MoneyReward"));
        int reward = int.Parse(Txt("MoneyReward/Text").TrimStart('+'));
        Cmd("wait 1.9");
        Assert.Equal(money, User.money);
        Cmd("wait 0.2");
        Assert.Equal(money + reward, User.money);
        Assert.False(Shown("MoneyReward"));
        NoException();
    }

    // A flight that ends unclicked hides the gift, restores the music and restarts the countdown.
    [Fact]
    public void Gift_FlightEndingRestartsTheCountdown()
    {
        Open();
        var control = Find("FlyReward").GetComponent<FlyRewardControl>();
        control.nowTime = 0;
        Cmd("wait 0.1");
        Assert.True(Find("Gift").activeSelf);
        Cmd("wait 9");
        Assert.False(Find("Gift").activeSelf);
        Assert.Equal("InGame", MasterAudio.OnlyPlaylistController.PlaylistName);
        Assert.InRange(control.nowTime, 30, 40);
        Assert.Contains(Engine.Log, l => l.StartsWith("Analytics: Fly Git StartShow | ingameSchool"));
    }

    // The rewards per mode: career money or speed in fifths, school-bus money in quarters, free mode food and
    // oil with a one-time first food reward.
    [Fact]
    public void Rewards_AreWeightedPerModeAndTheFirstFreeModeRewardComesOnce()
    {
        Open();
        Assert.Equal(new[] { 0, 0.2f, 0.4f, 0.6f, 0.8f }, Rewards.actionRateList.Select(v => v.x));
        float speed = Controller.maxspeed;
        Rewards.actionList[4].action.Invoke();
        Assert.Equal(speed + 20, Controller.maxspeed);

        PlayerPrefs.SetInt("IsSchoolBusMode", 1);
        Open("ingame");
        Assert.Equal(new[] { 0.25f, 0.25f, 0.25f, 0.25f }, Rewards.actionRateList.Select(v => v.z));

        PlayerPrefs.SetInt("IsSchoolBusMode", 0);
        PlayerPrefs.SetInt("IsFreeMode", 1);
        Open("ingame");
        Assert.Equal(new[] { 0.4f, 0.25f, 0.2f, 0.1f, 0.05f }, Rewards.actionRateList.Select(v => v.z));
        int money = User.money;
        Rewards.InvokeRandomAction();
        Assert.Equal("+31", Txt("FoodReward/Text"));
        Cmd("wait 2.1");
        Assert.Equal(money + 31 * User.freeModeCheckPointReward, User.money);
        Assert.Equal(31, FreeModeCheckPointManager.single.triggerInCount);
        Cmd("wait 0.5");
        Assert.Equal("31", Txt("Gifts"));
        Assert.Equal(1, PlayerPrefs.GetInt("GiftFlyRewardFirstReward"));

        // The first reward is once per install: a new level picks by weight instead.
        Open("ingame");
        Rewards.InvokeRandomAction();
        Assert.Contains(Engine.Log, l => l.StartsWith("Random Action Index "));
        Cmd("wait 2.1");

        // Oil refills a share of the tank, never above it.
        var oil = Find("OilAdder").GetComponent<OilAdder>().modeData.modes[0].oilData;
        oil.nowOil = 30;
        Demo.AddOilPercent(60);
        Assert.Equal("+ 60%", Txt("OilReward/Text"));
        Cmd("wait 2.1");
        Assert.Equal(90, oil.nowOil);
        Demo.AddOilPercent(100);
        Cmd("wait 2.1");
        Assert.Equal(100, oil.nowOil);
    }

    // The dialog's No closes it and resumes the game without a reward.
    [Fact]
    public void Dialog_NoClosesWithoutReward()
    {
        Open();
        SDKManager.Instance().adReady = true;
        int money = User.money;
        Find("FlyReward").GetComponent<FlyRewardControl>().nowTime = 0;
        Cmd("wait 0.1", "click Gift", "wait 0.2", "click No", "wait 3");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("DialogPanel"));
        Assert.Equal(money, User.money);
        Assert.True(Find("Gift").activeSelf);
    }
}
