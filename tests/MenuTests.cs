/*
 * These tests drive the menu flow through Cmd scripts of clicks, key presses, waits and scene
 * loads, then check the resulting scene name, the panels shown, PlayerPrefs keys, User fields and
 * the lines written to Engine.Log. Each test expects to begin on Cover with 1000 money and free
 * mode locked. Main.Sington() is expected to keep the same instance across scene loads.
 * PlayerPrefs and the User statics carry state from one command to the next, so several tests
 * reset keys between steps to make each route stand alone.
 */
using System.IO;
using System.Linq;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu scenes (Loading, Cover, Help), modes, back key, music, mode data and Main's data calls.
public class MenuTests : GameTest
{
    /// <summary>
    /// Read on every use, so an assertion made after a Cmd sees whatever scene that command has
    /// loaded.
    /// </summary>
    static string Scene => Application.loadedLevelName;

    // Gives the first twelve level records `stars` stars each (3 each: 36, enough for free mode), the rest none.
    static void EarnStars(int stars)
    {
        var levels = Main.Sington().GetAnyData<GDELevelDataData>("LevelData");
        // With 3 stars this gives the 36 that the locked free-mode panel shows as its star target;
        // passing 0 takes away every star again.
        for (int i = 0; i < levels.Count; i++) levels[i].nowStars = i < 12 ? stars : 0;
    }

    [Fact]
    public void Start_LoadingOpensCoverWithPersistentDataMusicAndScreen()
    {
        Assert.Equal("Cover", Scene);
        var main = Main.Sington();
        Assert.Same(main, Find("Main").GetComponent<Main>());
        Assert.NotNull(Find("ModeInfoSington").GetComponent<ModeInfo>());
        Assert.Equal(1000, User.money);
        Assert.Equal(1, PlayerPrefs.GetInt("FristTime_Set"));
        // Exactly one playlist entry shows that the Cover music was started only once during
        // start-up.
        Assert.Single(Engine.Log, l => l == "Playlist: Cover");
        Assert.Contains("SetMobileResolutionScale:1364:768", Engine.Log);
        Assert.Equal((1364, 768), (Screen.width, Screen.height));

        // The first-install reset does not run again; Loading waits a second, then goes back to Cover.
        PlayerPrefs.SetInt("FreeModeIsUnLock", 1);
        // 0.8 seconds falls inside Loading's one-second delay, and the further 0.4 seconds (1.2 in
        // all) passes it.
        Cmd("load Loading", "wait 0.8");
        Assert.Equal("Loading", Scene);
        Cmd("wait 0.4");
        Assert.Equal("Cover", Scene);
        Assert.Same(main, Main.Sington());
        Assert.Equal(1, PlayerPrefs.GetInt("FreeModeIsUnLock"));
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void Career_FirstTimePlaysSchoolLevelOneThenOpensGarage()
    {
        // Free mode is switched on and level 5 is set beforehand, so the assertions show that a
        // first career start forces level 1 and turns free mode off.
        PlayerPrefs.SetInt("IsFreeMode", 1);
        User.nowlevel = 5;
        Cmd("click ProMode");
        Assert.Equal("Loading", Scene);
        Cmd("wait 1.2");
        Assert.Equal("ingameSchool", Scene);
        Assert.Equal(1, User.nowlevel);
        Assert.False(ModeInfo.GetSington().IsInFreeMode());

        // A second ProMode press goes to Garage, so the school level is only played on the first
        // career start.
        Cmd("load Cover", "wait 0.5", "click ProMode", "wait 1.2");
        Assert.Equal("Garage", Scene);
    }

    [Fact]
    public void FreeMode_LockedShowsPanelAndProgress_ShortCoinsOrUnpaidBuyChangeNothing()
    {
        Cmd("click FreeMode", "wait 0.5");
        Assert.True(Shown("FreeModePanel"));
        Assert.True(Shown("FreeLock"));
        Assert.False(Shown("FreeOpen"));
        // 1000 of the 3000 coins gives a fill of 1/3, which is compared to three decimal places.
        Assert.Equal("1000/3000", Txt("CoinInfo"));
        Assert.Equal(1 / 3f, Find("CoinFill").GetComponent<Image>().fillAmount, 3);
        Assert.True(Shown("WatchAd"));
        Assert.False(Shown("CoinUnlock"));
        Assert.Equal("$3.99", Txt("Price"));
        Assert.Equal("/36", Txt("DestStar"));

        // Both the direct BuyFreeMode call and the RealMoney click go unpaid, and WatchAd gets no
        // reward, so money, the unlock key and the scene all stay as they were.
        Object.FindObjectOfType<Cover>().BuyFreeMode();
        Cmd("click RealMoney", "click WatchAd", "wait 1.2");
        Assert.Contains("BillItem FreeModeKey_6: not paid", Engine.Log);
        Assert.Equal(1000, User.money);
        Assert.Equal(0, PlayerPrefs.GetInt("FreeModeIsUnLock"));
        Assert.Equal("Cover", Scene);
    }

    [Fact]
    public void FreeMode_EnoughCoinsUnlockTakeCoinsAndOpenGarageInFreeMode()
    {
        // 5000 is at least 3000, so CoinUnlock replaces WatchAd, and unlocking leaves 5000 − 3000
        // = 2000.
        User.money = 5000;
        Cmd("click FreeMode", "wait 0.5");
        Assert.False(Shown("WatchAd"));
        Assert.True(Shown("CoinUnlock"));
        Cmd("click CoinUnlock", "wait 0.5");
        Assert.Equal(2000, User.money);
        Assert.Contains("Sound: Buy", Engine.Log);
        Assert.False(Shown("FreeModePanel"));
        Assert.True(Shown("FreeOpen"));

        // Once free mode is open, the same FreeMode button loads Garage instead of showing the
        // panel.
        Cmd("click FreeMode", "wait 1.2");
        Assert.Equal("Garage", Scene);
        Assert.True(ModeInfo.GetSington().IsInFreeMode());
        Assert.True(ModeInfo.GetSington().HasEnterFreeMode());
    }

    [Fact]
    public void FreeMode_AdRewardPaidPurchaseAndRestoreEachUnlockAndOpenGarage()
    {
        SDKManager.Instance().adReady = true;
        Cmd("click FreeMode", "wait 0.5", "click WatchAd", "wait 1.2");
        Assert.Equal("Garage", Scene);
        Assert.True(ModeInfo.GetSington().IsInFreeMode());

        // Both keys are cleared between routes, so the paid purchase has to set them again by
        // itself.
        PlayerPrefs.SetInt("FreeModeIsUnLock", 0);
        PlayerPrefs.SetInt("IsFreeMode", 0);
        SDKManager.Instance().paid = true;
        Cmd("load Cover", "wait 0.5", "click FreeMode", "wait 0.5", "click RealMoney", "wait 1.2");
        Assert.Equal("Garage", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("FreeModeIsUnLock"));

        PlayerPrefs.SetInt("FreeModeIsUnLock", 0);
        PlayerPrefs.SetInt("IsFreeMode", 0);
        SDKManager.Instance().restored.Add("FreeModeKey_6");
        // A restored FreeModeKey_6 needs no click at all: loading Cover and waiting is enough to
        // reach Garage in free mode.
        Cmd("load Cover", "wait 1.3");
        Assert.Equal("Garage", Scene);
        Assert.True(ModeInfo.GetSington().IsInFreeMode());
    }

    [Fact]
    public void FreeMode_StarsUnlockAndTipShowsUntilFreeModeIsEntered()
    {
        EarnStars(3);
        // 36 stars unlock free mode as soon as Cover loads, and the unlock is written to
        // FreeModeIsUnLock.
        Cmd("load Cover", "wait 0.5");
        Assert.True(Shown("FreeOpen"));
        Assert.True(Shown("FreeModeUnlockTip"));
        Assert.Equal(1, PlayerPrefs.GetInt("FreeModeIsUnLock"));
        Cmd("click PlayFree", "wait 1.2");
        Assert.Equal("Garage", Scene);
        // Entering free mode once is what hides the unlock tip on later Cover visits.
        Cmd("load Cover", "wait 0.5");
        Assert.False(Shown("FreeModeUnlockTip"));
    }

    [Fact]
    public void SchoolMode_NeedsThirdModeThenItsUnlockKey()
    {
        Cmd("click SchoolMode", "wait 0.5");
        Assert.True(Shown("ThirdLockedPanel"));
        Assert.False(Shown("SchoolModePanel"));

        // With ThirdModeIsUlock set, the school panel opens but the scene does not change until
        // SchoolBusModeIsUnlock is also set.
        User.ThirdModeIsUlock = true;
        Cmd("click SchoolMode", "wait 0.5");
        Assert.True(Shown("SchoolModePanel"));
        Assert.Equal("Cover", Scene);

        PlayerPrefs.SetInt("IsFreeMode", 1);
        PlayerPrefs.SetInt("SchoolBusModeIsUnlock", 1);
        Cmd("load Cover", "wait 0.5");
        Assert.True(Shown("NewMode"));
        Assert.True(Shown("SchoolOpen"));
        Cmd("click SchoolMode", "wait 1.2");
        Assert.Equal("Garage", Scene);
        Assert.True(ModeInfo.GetSington().IsInSchoolBusMode());
        // Entering school-bus mode clears the free-mode flag that was set to 1 before the reload.
        Assert.False(ModeInfo.GetSington().IsInFreeMode());
    }

    [Fact]
    public void SettingsSocialSwitchesAndHelpScene()
    {
        Cmd("click Settings", "wait 0.5");
        Assert.True(Shown("Setting"));
        Cmd("click Social", "wait 0.5");
        Assert.True(Shown("SettingSocial"));
        // Social works as a toggle, and Music turns on the image of its Off child.
        Cmd("click Social", "wait 0.5");
        Assert.False(Shown("SettingSocial"));
        Assert.False(Find("Music/Off").GetComponent<Image>().enabled);
        Cmd("click Music");
        Assert.True(Find("Music/Off").GetComponent<Image>().enabled);
        Cmd("click Settings", "wait 0.5");
        Assert.False(Shown("Setting"));
        // Closing with CloseSetting leaves the panel in a state where the next Settings click
        // opens it again.
        Cmd("click Settings", "wait 0.5", "click CloseSetting", "wait 0.5", "click Settings", "wait 0.5");
        Assert.True(Shown("Setting"));

        Cmd("click Help", "wait 0.5");
        Assert.Equal("Help", Scene);
        Assert.True(Shown("Help"));
        Cmd("click Back", "wait 0.1");
        Assert.Equal("Cover", Scene);
        Cmd("click Help", "wait 0.5", "click Play", "wait 0.1");
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void ExtraReward_GivesGiftCarsOnceAndOnlyAfterRemoveAdsWasBought()
    {
        var cover = Object.FindObjectOfType<Cover>();
        // Without a restored RemoveAds purchase this call unlocks nothing.
        cover.giveExtraReward();
        Assert.False(Car("car7").isunlcok);

        SDKManager.Instance().restored.Add("RemoveAds");
        Cmd("click Settings", "wait 0.5", "click ExtraReward");
        Assert.True(Car("car7").isunlcok);
        Assert.True(Car("car16").isunlcok);
        Assert.Equal(1, PlayerPrefs.GetInt("HasGorReward"));
        Car("car7").isunlcok = false;
        // HasGorReward blocks a second grant even after car7 has been locked again.
        cover.giveExtraReward();
        Assert.False(Car("car7").isunlcok);
    }

    [Fact]
    public void BackKey_OpensOneExitDialogThatClosesOrQuits()
    {
        // A second Escape press does not stack another ExitGame dialog.
        Cmd("key Escape", "key Escape");
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "ExitGame");
        Cmd("click Cancel", "wait 0.1");
        Assert.Null(Find("ExitGame"));

        // While Loading runs, Escape opens nothing; after 1.2 seconds the game is back on Cover,
        // where Escape followed by Quit requests an exit.
        Cmd("load Loading", "key Escape");
        Assert.Null(Find("ExitGame"));
        Cmd("wait 1.2", "key Escape", "click Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Music_KeepsPlaylistAcrossScenesAndRestartsItWhenStopped_SoundsSwitchOff()
    {
        Cmd("click Help", "wait 0.5", "load Garage", "wait 0.5");
        Assert.Single(Engine.Log, l => l == "Playlist: Cover");
        // Once the playlist is paused, loading Cover restarts it: there is no new entry yet at
        // 0.05 seconds, but a second entry appears by 0.25 seconds.
        MasterAudio.PauseAllPlaylists();
        Cmd("load Cover", "wait 0.05");
        Assert.Single(Engine.Log, l => l == "Playlist: Cover");
        Cmd("wait 0.2");
        Assert.Equal(2, Engine.Log.Count(l => l == "Playlist: Cover"));

        var sources = Find("Sounds").GetComponentsInChildren<AudioSource>();
        Assert.Equal(2, sources.Length);
        // The Sound switch turns both AudioSources under Sounds off and then back on.
        Cmd("click Settings", "wait 0.5", "click Sound");
        Assert.All(sources, s => Assert.False(s.enabled));
        Cmd("click Sound");
        Assert.All(sources, s => Assert.True(s.enabled));

        Assert.True(Main.PlaySoundEffect("Horn").isPlaying);
        Assert.Contains("Sound: Horn", Engine.Log);
        // An empty sound name gives null rather than a source.
        Assert.Null(Main.PlaySoundEffect(""));
    }

    [Fact]
    public void ModeInfoAndModeData_KeepModeFlagsUnlocksAndCarPose()
    {
        var mode = ModeInfo.GetSington();
        // No stars and no purchase leave free mode locked; after the stars are taken away again,
        // auto-unlock is false but UnlockFreeMode stays true, so the unlock persists.
        Assert.False(mode.UnlockFreeMode());
        EarnStars(3);
        Assert.True(mode.CanAutoMaticUnlockFreeMode());
        Assert.True(mode.UnlockFreeMode());
        EarnStars(0);
        Assert.False(mode.CanAutoMaticUnlockFreeMode());
        Assert.True(mode.UnlockFreeMode());

        var from = ScriptableObject.CreateInstance<ModeData>();
        from.modes = new[] { new ModeItem { modeName = "School1", useOil = true, unlockStar = 20, oilData = new OilData { oilName = "Oil_2", maxOil = 50 } } };
        from.modes[0].unlock = true;
        from.modes[0].oldPosition = new Vector3(4, 0, 4);
        from.modes[0].oilData.nowOil = 40;
        var to = ScriptableObject.CreateInstance<ModeData>();
        to.modes = new[] { new ModeItem { oilData = new OilData() } };
        // CopyData carries the name, flags, star count, old position and every oil field into the
        // target's own OilData.
        to.CopyData(from);
        var item = to.modes[0];
        Assert.Equal(("School1", true, true, 20), (item.modeName, item.unlock, item.useOil, item.unlockStar));
        Assert.Equal(new Vector3(4, 0, 4), item.oldPosition);
        Assert.Equal(("Oil_2", 50f, 40f), (item.oilData.oilName, item.oilData.maxOil, item.oilData.nowOil));
    }

    [Fact]
    public void MainDataCalls_ReadTheGameData()
    {
        var main = Main.Sington();
        var cars = main.GetAnyData<GDECarData>("Car");
        // The car records come back in the same order as the schema's keys.
        Assert.Equal(main.GetKeysBySchema("Car"), cars.Select(c => c.Key));
        // With IsSchoolBusMode unset, level 3 resolves to "schoollevel3"; once it is set to 1, it
        // resolves to "level3".
        Assert.Equal("schoollevel3", main.GetNowLevelData(3).Key);
        PlayerPrefs.SetInt("IsSchoolBusMode", 1);
        Assert.Equal("level3", main.GetNowLevelData(3).Key);
        Assert.Equal("car1", main.GetUserData().nowcar);
    }

    [Fact]
    public void Progress_SurvivesARestartOfTheHostUnlessStartedFresh()
    {
        // A random temporary file serves as the save, and the finally block deletes it even if an
        // assertion fails.
        var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        try
        {
            Host.Start(file);
            User.money = 4321;
            Car("car2").isunlcok = true;
            ModeInfo.GetSington().StoreCarPosition(new Vector3(1, 2, 3), Vector3.zero);
            // Restarting with the same file reloads the money, car unlocks and stored car
            // position, while passing true resets them to the first-run values.
            Host.Start(file);
            Assert.Equal(4321, User.money);
            Assert.True(Car("car2").isunlcok);
            Assert.Equal(new Vector3(1, 2, 3), ModeInfo.GetSington().oldCarPosition());
            Host.Start(file, true);
            Assert.Equal(1000, User.money);
            Assert.False(Car("car2").isunlcok);
        }
        finally { File.Delete(file); }
    }
}
