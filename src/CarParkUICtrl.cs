/*
 * Drives the in-game HUD of the bus game. Each frame it writes the game clock and the passenger
 * text read from CarParkGameRule, and it opens the pause, win and fail panels through UITween by
 * panel name. The bus buttons hand control to CarParkGameRule.single and broadcast the click by
 * notification name for other listeners. The win and goods panels fill their bonus labels with
 * counting animations and split "main,sub" strings across two labels. Reward popups add money to
 * the user data only after the cash animation has had time to play.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CarParkUICtrl : MonoBehaviour
{
    public CarParkGameRule gameRule;

    public MissionInfoUI missionInfoUI;
    public Text gameTimeText;

    public Text infoText;

    public GameObject pause;

    public GameObject win;

    public GameObject fail;

    public Text starBonue;
    public Text timeBonus;
    public Text goodsBonus;
    public Text totalBonus;

    public Text starInfo;
    public Text timeInfo;
    public Text goodInfo;

    public Text bestTime;

    public GameObject blackmask;

    /// <summary>
    /// Set by OpenFail, so once the fail panel has been shown, later calls in this class neither
    /// reopen nor retween it.
    /// </summary>
    public bool isShowFail = false;

    public GameObject[] ctrls;


    public TwoStateButton[] cameraButtons;


    public Button skipWalkingAnimationButton;
    public Button onBusButton;

    public Button offBusButton;

    public Button startBusButton;

    public Button skipSchoolAnimationButton;

    public Text passenge;

    public Text cashAnimText;
    public GetRewardAnim cashAnim;
    public TextChangeAnimation giftsCount;

    public GameObject[] giftTypes;

    public Image enginMask;
    public Image startImage;

    public Sprite startOff;
    public Sprite startOn;


    /// <summary>
    /// Holds only the time bonus from the last SetWinInfo call; the star bonus is not included.
    /// </summary>
    public int nowGameGetMoney;

    void Start() {
        // The loading mask is removed half a second after start, listeners are told to refresh
        // their controls, and the gift counter starts at zero.
        DOVirtual.DelayedCall(0.5f, () => { Destroy(blackmask); });
        FreashCtrl();
        giftsCount.SetNum(0);
    }

    public void OpenPause() {
        pause.SetActive(true);
        UITween.ShowTween("Pause");
    }

    public void ClosePause() {
        FreashCtrl();
        UITween.HideTween("Pause");
        // The panel is deactivated half a second after the hide tween starts, so it stays visible
        // while the tween plays.
        DOVirtual.DelayedCall(0.5f, () => { pause.SetActive(false); });
    }

    public Text OverInfo;

    public void OpenFail() {
        if (!isShowFail) {
            fail.SetActive(true);
            UITween.ShowTween("Fail");
            isShowFail = true;
        }
    }

    static TweenCallback sw;

    public void FreashCtrl() {
        // Only posts "FreashCtrl" with this as sender; any actual refresh is done by the observers
        // of that notification.
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashCtrl");
    }

    public void OpenWin() {
        Debug.Log(">>>>>>>>>OpenWin");
        win.SetActive(true);
        UITween.ShowTween("win");
    }

    public string GetTimeString(float mtime) {
        // Splits seconds into whole minutes and leftover whole seconds, dropping fractions: 125.7
        // gives m = 2, s = 5 and "02:05"; 6000 seconds or more shows three minute digits.
        int m = (int) (mtime / 60);
        int s = (int) (mtime - m * 60);
        return m.ToString("00") + ":" + s.ToString("00");
    }

    public void SetWinInfo(int starB, int timeB, string starsinfoB, string timeinfoB, int Personbonus) {
        nowGameGetMoney = timeB;
        SetBounsValue(starBonue, starB);
        SetBounsValue(timeBonus, timeB);
        SetBounsValue(totalBonus, starB + timeB);

        // Both info strings must contain a comma: the text before it goes to the label, and the
        // text after it goes to the label's first child Text. Without a comma, t[1] is out of
        // range.
        string[] t = starsinfoB.Split(',');
        starInfo.text = t[0];
        starInfo.transform.GetChild(0).GetComponent<Text>().text = t[1];

        timeInfo.text = timeinfoB;

        string[] tt = timeinfoB.Split(',');
        timeInfo.text = tt[0];
        timeInfo.transform.GetChild(0).GetComponent<Text>().text = tt[1];
    }

    public void SetBounsValue(Text text, int value) {
        if (text == null) {
            return;
        }

        // An animated count is used only when the label is active in the hierarchy and has a
        // TextChangeAnimation; it restarts from 0 and counts up to value. Otherwise the number is
        // written directly.
        TextChangeAnimation t = text.gameObject.activeInHierarchy ? text.GetComponent<TextChangeAnimation>() : null;
        if (t != null) {
            t.SetNum(0);
            t.ChangeNum(value);
        } else {
            text.text = string.Empty + value.ToString();
        }
    }

    public void SetGoodInfo(int goodNumber_, string goodInfo_) {
        SetBounsValue(goodsBonus, goodNumber_);
        string[] t = goodInfo_.Split(',');
        goodInfo.text = t[0];
        goodInfo.transform.GetChild(0).GetComponent<Text>().text = t[1];
    }

    void Update() {
        FreashTime();
    }

    public void ShowInfo(string info) {
        infoText.text = info;
        OverInfo.text = info;
        UITween.ShowTween("ShowInfo");
    }

    public void OnBusButtonClicked() {
        // Disables the on-bus button through the game rule and sets TimeManager.scale back to 1
        // before notifying listeners.
        CarParkGameRule.single.TogglOnBusButton(false);
        TimeManager.scale = 1;

        NotificationCenter.DefaultCenter.PostNotification(this, "OnBusButtonClicked");
    }

    public void StartBusButtonClicked() {
        // Playlists pause while the engine-start sound plays and restart two seconds later.
        MasterAudio.PauseAllPlaylists();
        DOVirtual.DelayedCall(2, () => { MasterAudio.RestartAllPlaylists(); });
        MasterAudio.PlaySound("enginestart");

        CarParkGameRule.single.ToggleEngine(true);
    }

    public void OffBusButtonClicked() {
        CarParkGameRule.single.TogglOffBusButton(false);
        TimeManager.scale = 1;

        NotificationCenter.DefaultCenter.PostNotification(this, "OffBusButtonClicked");
    }

    public void ShowMissionInfo(string info, bool issuccess) {
        missionInfoUI.ShowInfo(info, issuccess);
    }

    private void FreashTime() {
        // Same minute and second split as GetTimeString, run every frame from Update; the
        // passenger text is refreshed only while busRoadInfo is set.
        int m = (int) (gameRule.time / 60);
        int s = (int) (gameRule.time - m * 60);
        gameTimeText.text = m.ToString("00") + ":" + s.ToString("00");

        if (CarParkGameRule.single.busRoadInfo != null) {
            passenge.text = CarParkGameRule.single.busRoadInfo.PeopleInfoStr;
        }
    }

    public List<GameObject> gameUIControl = new List<GameObject>();

    public void ShowGameUI() {
        for (int i = 0; i < gameUIControl.Count; i++) {
            gameUIControl[i].SetActive(true);
        }
    }

    public void HideGameUI() {
        for (int i = 0; i < gameUIControl.Count; i++) {
            gameUIControl[i].SetActive(false);
        }
    }

    public void ShowReward(int reward) {
        // The money and the "Buy" sound wait cashAnim.animTime seconds, so the balance changes as
        // the animation ends.
        cashAnimText.text = "+" + reward.ToString();
        cashAnim.PlayAnim();
        DOVirtual.DelayedCall(cashAnim.animTime,
            () => {
                Main.Sington().GetUserData().money += reward;
                MasterAudio.PlaySound("Buy");
            });
    }

    public void ShowGitfReward(int reward, int itemType) {
        // Only the icon at index itemType stays active, and an itemType outside the array hides
        // every icon; SetActive is called only where the state differs.
        for (int i = 0; i < giftTypes.Length; i++) {
            var type = (i == itemType);
            if (giftTypes[i] != null && giftTypes[i].activeSelf != type) {
                giftTypes[i].SetActive(type);
            }
        }
        cashAnimText.text = "+" + reward.ToString();
        cashAnim.PlayAnim();
        // The credit comes one second before the animation ends, but never sooner than 0.5 s:
        // animTime 3 gives 2 s and animTime 1 gives 0.5 s. The reward is multiplied by
        // freeModeCheckPointReward, and the counter animates to the checkpoint trigger count.
        DOVirtual.DelayedCall(Mathf.Clamp(cashAnim.animTime - 1, 0.5f, cashAnim.animTime),
            () => {
                Main.Sington().GetUserData().money += reward * Main.Sington().GetUserData().freeModeCheckPointReward;
                giftsCount.ChangeNum(FreeModeCheckPointManager.single.triggerInCount);
            });
    }
}
