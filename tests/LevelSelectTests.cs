/*
 * Exercises the level select scene in career and school-bus modes through UI commands and asserts
 * on the icons, the pager and the scene that loads. Level fetches a game-data level entry so a
 * test can change its stars or unlock flag before the scene opens. The icons then show that data.
 * A click on an unlocked icon stores the chosen level and passes through Loading to the mode's
 * level scene.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The level select window (scene LevelSelect, opened from Help; the garage's panel is in GarageTests).
public class LevelSelectTests : GameTest
{
    static LevelIcon Icon(string name) => Find(name).GetComponent<LevelIcon>();
    static bool Interactable(string name) => Find(name).GetComponent<Button>().interactable;

    /// <summary>
    /// Returns the entry that TryGetCustom fills for the key; the tests write to it directly, and
    /// the icons built on load read those values.
    /// </summary>
    static GDELevelDataData Level(string key)
    {
        Main.Sington().GetGameDate().TryGetCustom(key, out GDELevelDataData data);
        return data;
    }

    [Fact]
    public void Career_ShowsLocksAndStarsPagesAndPlaysOnlyUnlockedLevels()
    {
        Level("schoollevel1").nowStars = 2;
        Level("schoollevel2").isunlcok = true;
        Cmd("click Help", "wait 0.5", "click Play", "wait 0.3");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Assert.Equal(40, Object.FindObjectsOfType<LevelIcon>().Length);

        var first = Icon("Level_0");
        Assert.Equal((1, false, false), (first.level, first.islock, first.lockimage.enabled));
        // nowStars = 2 leaves the first two star images opaque and the third at alpha 0.
        Assert.Equal(new[] { 1f, 1f, 0f }, first.stars.Select(s => s.color.a));
        Assert.True(first.starBg.activeSelf);
        var locked = Icon("Level_2");
        Assert.Equal((3, true, true), (locked.level, locked.islock, locked.lockimage.enabled));
        Assert.Equal(Vector3.zero, locked.star.transform.localScale);
        Assert.Equal("Level3", locked.levelText.text);

        var pager = Find("Pager").GetComponent<SelectType1>();
        // One Next click plus a 100-unit leftward drag reaches page 2; two more Next clicks stop
        // at page 3, where Next is no longer interactable.
        Assert.Equal((0, 4), (pager.nowPage, pager.maxPage));
        Assert.False(Interactable("Prev"));
        Cmd("click Next", "wait 1", "drag Pager -100 0");
        Assert.Equal(2, pager.nowPage);
        Assert.True(Interactable("Prev"));
        Cmd("click Next", "click Next");
        Assert.Equal(3, pager.nowPage);
        Assert.False(Interactable("Next"));
        Assert.Equal(4, Find("Dots").transform.childCount);
        var dots = Find("Dots").GetComponent<PagePoint1>();
        dots.Creat();
        Cmd("wait 0.1");
        Assert.Equal(4, dots.points.Count);

        // A list made on its own at Awake lays its copies out from the template's position.
        Engine.Build(() =>
        {
            var grid = Host.Obj("Grid");
            var icon = Host.Obj("Icon", grid);
            ((RectTransform)icon.transform).anchoredPosition = new Vector2(50, 20);
            Host.Add<LevelListMaker>(grid, m => { m.copyLevel = icon; m.pagebg = Host.Obj("Bg", grid); m.autoMaker = true; m.makeNumber = 2; m.tileXDistance = 100; });
        });
        // The copy Icon_1 sits at the template's x 50 plus tileXDistance 100, which gives 150, and
        // keeps y 20.
        Assert.Equal(new Vector2(150, 20), ((RectTransform)Find("Icon_1").transform).anchoredPosition);

        // Level_2 is level 3 and still locked, so the click leaves the scene unchanged; Level_1 is
        // level 2, unlocked above.
        Cmd("click Level_2", "wait 0.5");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Cmd("click Level_1");
        Assert.Equal((2, 2), (User.nowlevel, User.professionLevel));
        Assert.Equal("Loading", Application.loadedLevelName);
        Cmd("wait 1.2");
        Assert.Equal("ingameSchool", Application.loadedLevelName);
    }

    [Fact]
    public void SchoolMode_ListsSchoolLevelsOpensOnSavedPageAndPlaysInIngame()
    {
        PlayerPrefs.SetInt("IsSchoolBusMode", 1);
        User.schoolLevel = 15;
        Cmd("load LevelSelect", "wait 0.3");
        // In school-bus mode there are 60 icons, and a saved schoolLevel of 15 opens the pager on
        // page 1.
        Assert.Equal(60, Object.FindObjectsOfType<LevelIcon>().Length);
        Assert.Equal(1, Find("Pager").GetComponent<SelectType1>().nowPage);
        Cmd("click Level_0");
        Assert.Equal((1, 1), (User.nowlevel, User.schoolLevel));
        Cmd("wait 1.2");
        Assert.Equal("ingame", Application.loadedLevelName);

        Cmd("load LevelSelect", "wait 0.3", "click Back", "wait 0.5");
        Assert.False(Find("Levels").activeSelf);
    }
}
