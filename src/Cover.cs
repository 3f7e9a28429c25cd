/*
 * Drives the cover menu. It shows mode lock states, star progress and the free-mode unlock panel,
 * and sends the player into pro, free or school-bus play by writing mode flags to PlayerPrefs
 * before loading a scene. ModeInfo supplies the PlayerPrefs key names and unlock checks, and
 * Main's user data holds the coins. Free mode can be unlocked with coins (BuyFreeMode), with a
 * real-money purchase through SDKManager (BuySucceeded), or by watching an ad
 * (UnlockedFreemodeByWatchAd). Each path ends in FreeModeUnlockSucceed, which stores the flag and
 * refreshes the lock images.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using DG.Tweening;
public class Cover : SDKComponent
{
    public UnityEngine.UI.Toggle music;
    public UnityEngine.UI.Toggle sound;
    private bool isSettingOpen;

    public UnityEngine.UI.Text destStar;
    public UnityEngine.UI.Text nowStar;
    public UnityEngine.UI.Text destStar2;
    public UnityEngine.UI.Text nowStar2;
    public UnityEngine.UI.Text destStar3;
    public UnityEngine.UI.Text freeModeFriceText;
    /// <summary>
    /// Coin cost of free mode, used by BuyFreeMode and by the progress text and fill bar in Update.
    /// </summary>
    public int coinPrice;
    public Text coinInfo;
    public Image coinInfoFill;
    public GameObject watchAdButton;
    public GameObject coinUnlockButton;
    public GameObject LockFreemodeImage;
    public GameObject nomalFreemodeImage;
    public GameObject newModeImag;
    public GameObject LockSchoolBusModeImage;
    public GameObject normalSchoolBusModeImage;
    public string freeModePrice = "$3.99";
    /// <summary>
    /// Product key given to SDKManager for billing and restore checks, read through
    /// GetFreeModePurchaseKey.
    /// </summary>
    public string freeModeKey = "FreeModeKey_6";

    void Awake()
    {
        // Runs in Awake so the first-launch PlayerPrefs defaults exist before Start reads the
        // unlock flags.
        ModeInfo.GetSington().GameStartSet();
    }

    /// <summary>
    /// Swaps between the locked and normal free-mode images. UnlockFreeMode may itself persist the
    /// unlock flag when enough stars have been collected.
    /// </summary>
    public void CheckFreeModeIsUnlock()
    {
        if (!ModeInfo.GetSington().UnlockFreeMode())
        {
            LockFreemodeImage.SetActive(true);
            nomalFreemodeImage.SetActive(false);
        }
        else
        {
            LockFreemodeImage.SetActive(false);
            nomalFreemodeImage.SetActive(true);
        }
    }

    public void CheckSchoolBusModeIsUnlock()
    {
        if (!ModeInfo.GetSington().UnlockSchoolBusMode())
        {
            LockSchoolBusModeImage.SetActive(true);
            normalSchoolBusModeImage.SetActive(false);
        }
        else
        {
            LockSchoolBusModeImage.SetActive(false);
            normalSchoolBusModeImage.SetActive(true);
        }
    }

    void Start()
    {
        UITween.ShowTween("Cover");
        CheckFreeModeIsUnlock();
        CheckSchoolBusModeIsUnlock();
        Main.Sington();
        FreshStarNumber();
        newModeImag.SetActive(Main.Sington().GetUserData().ThirdModeIsUlock);

        // A restorable purchase is treated as bought. FreeModeUnlockSucceed stores the flag first,
        // so the UnlockFreeMode check inside BuySucceeded passes and the Garage scene loads
        // straight from Start.
        if (SDKManager.Instance().CheckRestoreItem(GetFreeModePurchaseKey())) {
            BuySucceeded();
        }
    }

    public void giveExtraReward()
    {
        // Grants the first-purchase reward at most once: the HasGorReward pref blocks repeats, and
        // the reward is only given when PurchaseRemoveAdButton.CheckAvailable() returns false.
        if(PlayerPrefs.GetInt("HasGorReward",0) == 0 && PurchaseRemoveAdButton.CheckAvailable() == false)
        {
            Debug.Log("补偿");
            FirstPurchaseSingleton.instance.GetFirstPurchaseReward();
            PlayerPrefs.SetInt("HasGorReward", 1);
        }
    }

    void Update()
    {
        // Runs only while free mode is locked. It shows coin progress and shows either the
        // watch-ad button or the coin-unlock button, depending on whether the coins reach
        // coinPrice.
        if(LockFreemodeImage.activeSelf)
        {
            // Read as a float so the fill division below is not integer division. For example, 150
            // coins against a price of 300 gives a text of "150/300" and a fill of 0.5, not 0.
            float moneyCount = Main.Sington().GetUserData().money;
            if(coinInfo != null)
            {
                coinInfo.text = moneyCount + "/" + coinPrice;
            }
            if(coinInfoFill != null)
            {
                coinInfoFill.fillAmount = moneyCount / coinPrice;
            }
            bool haveEnoughMoney = moneyCount >= coinPrice;
            // State is compared before SetActive, so the button is only toggled when its state
            // actually differs, not on every frame.
            if (watchAdButton != null && watchAdButton.activeSelf != !haveEnoughMoney)
            {
                watchAdButton.SetActive(!haveEnoughMoney);
            }

            if(coinUnlockButton != null && coinUnlockButton.activeSelf != haveEnoughMoney)
            {
                coinUnlockButton.SetActive(haveEnoughMoney);
            }
        }
    }

    public void OnSetting()
    {
        // isSettingOpen records which tween was played last. OnCloseSetting clears it so that the
        // next OnSetting opens the panel again.
        if (!isSettingOpen)
        {
            isSettingOpen = true;
            UITween.ShowTween("Setting");
        }
        else
        {
            isSettingOpen = false;
            UITween.HideTween("Setting");
        }
    }
    public void OnCloseSetting()
    {
        isSettingOpen = false;
        UITween.HideTween("Setting");
    }

    /// <summary>
    /// The sound toggle switches the sound effects' audio sources off and on.
    /// </summary>
    public void OnSoundChanged(bool isOn)
    {
        NotificationCenter.DefaultCenter.PostNotification(this, isOn ? "OpenAudioSource" : "CloseAudioSource");
    }

    public void OnHelp()
    {
        ChangeScene.StartChange("Help");
    }
    public void OnProMode()
    {
        // Pro mode clears both mode flags, so later scenes see neither free nor school-bus mode.
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsSchoolBusMode, 0);

        // The first entry into pro mode goes to the school level at level 1, and later entries go
        // to the Garage. FristTime is set before loading, so the school route is taken only once.
        if (PlayerPrefs.GetInt("FristTime",0) == 0 )
        {
            PlayerPrefs.SetInt("FristTime", 1);
            Main.Sington().GetUserData().nowlevel = 1;
            Loading.LoadScene("ingameSchool");
        }
        else
        {
            Loading.LoadScene("Garage");
        }
    }

    /// <summary>
    /// 自由模式
    /// </summary>
    public void OnFreeMode()
    {   
        // Clears the school-bus flag. If free mode is unlocked, it enters the Garage with the
        // free-mode and entered-once flags set; otherwise it opens the unlock panel and logs an
        // analytics event.
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsSchoolBusMode, 0);
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            Loading.LoadScene("Garage");
            PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
            PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
        }
        else
        {
            UITween.ShowTween("FreeModePanel");
            GoogleAnalyticsV4.instance.LogEvent("open free mode panel", Application.loadedLevelName, "", 0);
        }
    }
    /// <summary>
    /// Enters free mode without checking the unlock state, unlike OnFreeMode.
    /// </summary>
    public void OnFreeMode2()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsSchoolBusMode, 0);
        Loading.LoadScene("Garage");
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
        PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
    }

    /// <summary>
    /// 校车模式
    /// </summary>
    public void OnSchoolBusMode()
    {
        // School-bus mode has two gates: the user data's ThirdModeIsUlock, then ModeInfo's
        // SchoolBusModeIsUnlock pref. Failing the first shows the third-mode locked panel, and
        // failing the second shows the school mode panel.
        if (Main.Sington().GetUserData().ThirdModeIsUlock)
        {
            PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
            if (ModeInfo.GetSington().UnlockSchoolBusMode())
            {
                Loading.LoadScene("Garage");
                PlayerPrefs.SetInt(ModeInfo.GetSington().IsSchoolBusMode, 1);
            }
            else
            {
                UITween.ShowTween("SchoolModePanel");
                GoogleAnalyticsV4.instance.LogEvent("open school mode panel", Application.loadedLevelName, "", 0);
            }
        }
        else
        {
            UITween.ShowTween("ThirdLockedPanel");
        }
    }
    /// <summary>
    /// Enters school-bus mode without either unlock check.
    /// </summary>
    public void OnSchoolBusMode2()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
        Loading.LoadScene("Garage");
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsSchoolBusMode, 1);
    }

    /// <summary>
    /// 隐藏解锁自由模式的面板
    /// </summary>
    public void HideFreePanel()
    {
        UITween.HideTween("FreeModePanel");
    }

    public void CheckShowFreeModeUnlockTip()
    {
        // The tip shows only when free mode is unlocked but never entered. HaveEnteredFreeMode is
        // set by OnFreeMode and OnFreeMode2.
        if(ModeInfo.GetSington().UnlockFreeMode() && PlayerPrefs.GetInt(ModeInfo.GetSington().HaveEnteredFreeMode,0)==0)
        {
            UITween.ShowTween("FreeModeUnlockTip");
        }
        else
        {
            UITween.SetTweenHide("FreeModeUnlockTip");
        }
    }

    /// <summary>
    /// Fills each assigned star label from GameConfiguration. For example, 12 collected of 30
    /// needed gives nowStar "12" and destStar "/30", while destStar3 gets "30" with no slash.
    /// </summary>
    public void FreshStarNumber()
    {
        if (destStar != null)
        {
            destStar.text = "/" + GameConfiguration.NeedUnlockStar.ToString();
        }
        if (nowStar != null)
        {
            nowStar.text = GameConfiguration.GetNowUnLockStar().ToString();
        }
        if (destStar2 != null)
        {
            destStar2.text = "/" + GameConfiguration.NeedUnlockStar.ToString();
        }
        if (nowStar2 != null)
        {
            // Copies nowStar's text, so nowStar must be assigned whenever nowStar2 is.
            nowStar2.text = nowStar.text;
        }
        if (destStar3 != null)
        {
            destStar3.text = GameConfiguration.NeedUnlockStar.ToString();
        }
        if (freeModeFriceText != null)
        {
            freeModeFriceText.text = freeModePrice;
        }
    }
    public void OnRealMoneyBuy()
    {
        // Passes this SDKComponent and the free-mode key to SDKManager for billing; BuySucceeded
        // is the override that completes the unlock.
        SDKManager.Instance().BillItem(this, GetFreeModePurchaseKey());
    }

    public string GetFreeModePurchaseKey()
    {
        return freeModeKey;
    }

    public void BuyFreeMode()
    {
        // Does nothing when the player has too few coins. Otherwise it deducts coinPrice, plays
        // the Buy sound and unlocks; for example, 350 coins and a price of 300 leaves 50.
        if (Main.Sington().GetUserData().money >= coinPrice)
        {
            Main.Sington().GetUserData().money -= coinPrice;
            MasterAudio.PlaySound("Buy");
            FreeModeUnlockSucceed();
            GoogleAnalyticsV4.instance.LogEvent("unlock free mode by coin", Application.loadedLevelName, "", 0);
        }
    }

    /// <summary>
    /// After storing the unlock, moves straight into free mode in the Garage scene, with the
    /// school-bus flag cleared.
    /// </summary>
    public override void BuySucceeded()
    {
        FreeModeUnlockSucceed();
        
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
            PlayerPrefs.SetInt(ModeInfo.GetSington().IsSchoolBusMode, 0);
            Loading.LoadScene("Garage");
        }
        GoogleAnalyticsV4.instance.LogEvent("unlock free mode by money", Application.loadedLevelName, "", 0);
    }

    /// <summary>
    /// Shared end of every unlock path. It persists FreeModeIsUnLock, hides the unlock panel and
    /// swaps the lock images; hiding LockFreemodeImage also stops the coin display in Update.
    /// </summary>
    void FreeModeUnlockSucceed()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        HideFreePanel();
        CheckFreeModeIsUnlock();
    }

    public void UnlockedFreemodeByWatchAd()
    {
        FreeModeUnlockSucceed();
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
            PlayerPrefs.SetInt(ModeInfo.GetSington().IsSchoolBusMode, 0);
            Loading.LoadScene("Garage");
        }
        GoogleAnalyticsV4.instance.LogEvent("unlock free mode by watch ad", Application.loadedLevelName, "", 0);
    }

    /// <summary>
    /// Sets the unlock flag and hides the panel without refreshing the lock images or entering the
    /// mode.
    /// </summary>
    public void OnTestBuy()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        HideFreePanel();
    }

    /// <summary>
    /// True while the social share buttons are hidden; ToggleSocial flips it together with the show
    /// or hide tween.
    /// </summary>
    bool isHide = true;
    /// <summary>
    /// 开关显示社交分享按钮
    /// </summary>
    public void ToggleSocial()
    {
        if(isHide)
        {
            UITween.ShowTween("SettingSocial");
            isHide = false;
        }
        else
        {
            isHide = true;
            UITween.HideTween("SettingSocial");
        }
    }
}
