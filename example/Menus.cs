// The menu scenes: Loading, Cover, Help and LevelSelect (the level select window of the current mode),
// and the ExitGame dialog that the back key opens.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using eeGames.Widget;

public static partial class Host
{
    /// <summary>
    /// Each scene name is paired with a builder that Engine keeps. ExitGame is registered as a
    /// prefab instead, through Engine.Prefab. In every builder, a component is added before the
    /// buttons that bind its methods, because a handler such as help.OnBack needs the component to
    /// exist first.
    /// </summary>
    static void RegisterMenus()
    {
        Engine.RegisterScene("Loading", () =>
        {
            var go = Obj("Loading");
            var loading = Add<Loading>(go);
            var car = Obj("LoadingCar", go);
            // The Loading component and the LoadingCar child are created first, because
            // LoadingAnimate's init fills its loading and car fields from them.
            Add<LoadingAnimate>(go, a => { a.loading = loading; a.car = car.GetComponent<RectTransform>(); });
        });
        Engine.RegisterScene("Cover", BuildCover);
        Engine.RegisterScene("Help", () =>
        {
            var canvas = Obj("Canvas");
            var help = Add<HelpCtrl>(canvas);
            var panel = Panel("Help", canvas);
            Label("HelpText", panel, "Drive the bus into the marked bay and hold it there. Pick up and drop off the passengers.");
            Btn("Back", panel, help.OnBack);
            Btn("Play", panel, help.OnPlay);
        });
        Engine.RegisterScene("LevelSelect", () =>
        {
            var canvas = Obj("Canvas");
            Add<BGMStayCtrl>(canvas);
            // The school flag is read from ModeInfo when this builder runs. The window is passed
            // shown as true, so it opens at once rather than waiting for OpenWindow.
            LevelWindow("Levels", canvas, ModeInfo.GetSington().IsInSchoolBusMode(), true);
        });
        Engine.RegisterPrefab("ExitGame", Engine.Prefab("ExitGame", go =>
        {
            // The Widget is added before the buttons so that Cancel can bind widget.DestroyWidget.
            // Quit calls Application.Quit directly.
            var widget = Add<Widget>(go);
            Label("ExitText", go, "Quit the game?");
            Btn("Quit", go, Application.Quit);
            Btn("Cancel", go, widget.DestroyWidget);
        }));
    }

    /// <summary>
    /// A single Cover component receives references to most of the parts built below. The cover's
    /// fields are filled here, and its methods become the button handlers. coinPrice is set to 3000
    /// in its init.
    /// </summary>
    static void BuildCover()
    {
        var canvas = Obj("Canvas");
        var cover = Add<Cover>(canvas, c => c.coinPrice = 3000);
        Add<BGMStayCtrl>(canvas);
        Add<SetScreen>(canvas);
        var sounds = Obj("Sounds", canvas);
        Add<AudioSource>(Obj("ClickSound", sounds));
        Add<AudioSource>(Obj("Ambience", sounds));
        // SoundOpenClose is given two empty lists, so no audio source or level is put in them from
        // this builder.
        Add<SoundOpenClose>(sounds, s => { s.audioSource = new List<AudioSource>(); s.audioSourceValue = new List<float>(); });

        // The mode buttons; the "open" images carry the direct entries, clickable only once the mode is unlocked.
        var main = Panel("Cover", canvas);
        // When the cover panel's UITween raises OnOver, Cover decides whether to show the free
        // mode unlock tip.
        main.GetComponent<UITween>().OnOver.AddListener(cover.CheckShowFreeModeUnlockTip);
        Btn("ProMode", main, cover.OnProMode);
        var free = Btn("FreeMode", main, cover.OnFreeMode).gameObject;
        // The lock image is a child of the FreeMode button, and the two star labels are children
        // of that lock image. This lets them be found under the path FreeMode/FreeLock.
        cover.LockFreemodeImage = Img("FreeLock", free).gameObject;
        cover.nowStar2 = Label("NowStar2", cover.LockFreemodeImage);
        cover.destStar2 = Label("DestStar2", cover.LockFreemodeImage);
        cover.nomalFreemodeImage = Btn("FreeOpen", free, cover.OnFreeMode2).gameObject;
        var school = Btn("SchoolMode", main, cover.OnSchoolBusMode).gameObject;
        cover.LockSchoolBusModeImage = Img("SchoolLock", school).gameObject;
        cover.normalSchoolBusModeImage = Btn("SchoolOpen", school, cover.OnSchoolBusMode2).gameObject;
        cover.newModeImag = Img("NewMode", school).gameObject;
        Btn("Settings", main, cover.OnSetting);
        Btn("Help", main, cover.OnHelp);

        var setting = Panel("Setting", canvas);
        cover.music = Switch("Music", setting);
        cover.sound = Switch("Sound", setting);
        // Only the sound toggle gets a change listener here. The music toggle is stored in
        // cover.music with no listener added by this builder.
        cover.sound.onValueChanged.AddListener(cover.OnSoundChanged);
        Btn("Social", setting, cover.ToggleSocial);
        var social = Panel("SettingSocial", setting);
        Img("Facebook", social);
        Img("Twitter", social);
        Btn("ExtraReward", setting, cover.giveExtraReward);
        Btn("CloseSetting", setting, cover.OnCloseSetting);

        var freePanel = Panel("FreeModePanel", canvas);
        Label("FreeText", freePanel, "Free mode unlocks with stars, coins, an ad or a purchase.");
        cover.nowStar = Label("NowStar", freePanel);
        cover.destStar = Label("DestStar", freePanel);
        cover.destStar3 = Label("NeedStar", freePanel);
        cover.freeModeFriceText = Label("Price", freePanel);
        cover.coinInfo = Label("CoinInfo", freePanel);
        cover.coinInfoFill = Img("CoinFill", freePanel);
        cover.coinUnlockButton = Btn("CoinUnlock", freePanel, cover.BuyFreeMode).gameObject;
        // AdButton returns the button's GameObject. A watched ad then runs
        // UnlockedFreemodeByWatchAd.
        cover.watchAdButton = AdButton("WatchAd", freePanel, cover.UnlockedFreemodeByWatchAd);
        Btn("RealMoney", freePanel, cover.OnRealMoneyBuy);
        Btn("CloseFree", freePanel, cover.HideFreePanel);

        var tip = Panel("FreeModeUnlockTip", canvas);
        Label("TipText", tip, "Free mode unlocked!");
        Btn("PlayFree", tip, cover.OnFreeMode2);
        // The close button hides the tip by calling Hide on the tip panel's own UITween.
        Btn("CloseTip", tip, tip.GetComponent<UITween>().Hide);
        // Both locked-mode panels are built from (id, text) pairs. For example, "SchoolModePanel"
        // yields "SchoolModePanelText" and "CloseSchoolModePanel". These child names differ per
        // panel, so Host.Find can tell them apart.
        foreach (var (id, text) in new[] { ("SchoolModePanel", "School bus mode is locked."), ("ThirdLockedPanel", "School bus mode is coming soon.") })
        {
            var p = Panel(id, canvas);
            Label(id + "Text", p, text);
            Btn("Close" + id, p, p.GetComponent<UITween>().Hide);
        }
    }

    // A toggle whose ONOFF shows the off picture while it is off.
    static Toggle Switch(string name, GameObject parent)
    {
        var go = Obj(name, parent);
        var toggle = Add<Toggle>(go);
        // The On and Off images are children of the toggle's own object.
        Add<ONOFF>(go, o => { o.on = Img("On", go); o.off = Img("Off", go); });
        return toggle;
    }

    // A button that asks for a reward ad (WatchAdWitchTwoStates_FlyReward); onReward runs after a watched ad.
    static GameObject AdButton(string name, GameObject parent, UnityAction onReward)
    {
        // The button is made with no handler. Its click listener is added below, once the ad
        // component exists, because OnClickWatchVideo belongs to that component.
        var button = Btn(name, parent, null);
        var go = button.gameObject;
        var ad = Add<WatchAdWitchTwoStates_FlyReward>(go, a =>
        {
            a.availableObject = Obj("AdReady", go);
            a.noAvailableObject = Obj("NoAd", go);
            a.OnReward.AddListener(onReward);
        });
        button.onClick.AddListener(ad.OnClickWatchVideo);
        return go;
    }

    // A level select window: pages of level icons made from the "Level" template (10 a page), page dots,
    // previous/next and back buttons. Shown: open from the start; else it waits for OpenWindow.
    static LevelSelect LevelWindow(string name, GameObject parent, bool school, bool shown)
    {
        // shown is passed to Panel and decides whether the window starts open.
        var win = Panel(name, parent, shown);
        var pages = Obj("Pager", win);
        var pager = Add<SelectType1>(pages, p => p.rectTransfrom = pages.GetComponent<RectTransform>());
        // One Level icon is built in full, with its image, labels, lock, three stars and button.
        // It is then handed to LevelListMaker as copyLevel.
        var icon = Obj("Level", pages);
        Add<Image>(icon);
        var levelIcon = Add<LevelIcon>(icon, l =>
        {
            l.levelText = Label("LevelText", icon);
            l.lockimage = Img("Lock", icon);
            l.star = Img("Stars", icon);
            // The three star images are children of the Stars image (l.star), not of the icon
            // itself.
            l.stars = new[] { Img("Star1", l.star.gameObject), Img("Star2", l.star.gameObject), Img("Star3", l.star.gameObject) };
            l.starBg = Obj("StarBg", icon);
        });
        Add<Button>(icon).onClick.AddListener(levelIcon.OnClick);
        // The maker is given the page background object and a spacing of 200 across and -200 down.
        var maker = Add<LevelListMaker>(pages, m => { m.copyLevel = icon; m.pagebg = Obj("PageBg", pages); m.tileXDistance = 200; m.tileYDistance = -200; });
        // Prev and Next step the pager by -1 and +1. Their Images are also handed to the pager as
        // upImage and downImage.
        var prev = Btn("Prev", win, () => pager.PageStep(-1));
        var next = Btn("Next", win, () => pager.PageStep(1));
        pager.upImage = prev.GetComponent<Image>();
        pager.downImage = next.GetComponent<Image>();
        // The page dots read the same pager. They use the point_on and point_off sprites from
        // Resources and are placed 30 apart.
        Add<PagePoint1>(Obj("Dots", win), p =>
        {
            p.selector = pager;
            p.choosePoint = Resources.Load<Sprite>("point_on");
            p.noChoosePoint = Resources.Load<Sprite>("point_off");
            p.xDistance = 30;
        });
        var select = Add<LevelSelect>(win, s =>
        {
            s.maker = maker;
            s.isSchoolModePanel = school;
            // pageSelect and Page are set to the same SelectType1.
            s.pageSelect = s.Page = pager;
            s.prePageButtons = new[] { prev };
            s.nextPageButtons = new[] { next };
            s.WindowAnim = win.GetComponent<UITween>();
            s.containKeys = "school";
        });
        // Back is bound only after the LevelSelect exists, since its handler is select.Back.
        Btn("Back", win, select.Back);
        return select;
    }
}
