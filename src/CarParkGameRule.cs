using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// Runs one level: holds its steps in order, the player's bus, the camera rig, the HUD and the
/// level's record, and ends the level when the last step reports success.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule single;

    /// <summary>
    /// The level's steps in the order they run.
    /// </summary>
    public List<MissionNode> missionList = new List<MissionNode>();

    public GameObject userCar;
    public InGameMission ingameMission = new InGameMission();
    public FollowCamera followCamera;
    public CarParkUICtrl uiCtrl;
    public TruckUi truckUI;
    public BusRoadInfo busRoadInfo;

    /// <summary>
    /// Seconds the level has run, stopped while time is held and after the level is won.
    /// </summary>
    public float time;
    bool isOver;

    public bool CarControl = true;
    public bool IsInFirstView;
    public int nowCameraIndex;
    public int freeModeMissionReward = 500;

    [Header("Radio tracks (MasterAudio playlists)")]
    public string[] musicList = new string[0];
    public int nowMusicIndex = -1;

    public float giftSpeedAdd = 20;
    public Vector3 backCameraNearPosition = new Vector3(0, 3, -8);

    [Header("Win bonus")]
    public int starBonus = 500;
    public float bonusTime = 300;
    public int timeBonusPerSecond = 10;

    void Awake() {
        single = this;
        busRoadInfo = userCar.GetComponentInChildren<BusRoadInfo>();
        NotificationCenter.DefaultCenter.AddObserver(this, "OnBusUIShow");
        NotificationCenter.DefaultCenter.AddObserver(this, "OffBusUIShow");
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
    }

    /// <summary>
    /// Every step is initialised here; the first one (SetCarPositionNode) starts itself and
    /// re-enables the bus once it is placed.
    /// </summary>
    void Start() {
        for (int i = 0; i < missionList.Count; i++) {
            missionList[i].MissionInit();
        }
        ToggleUserCarEnable(false, 0);
    }

    void Update() {
        if (!isOver) {
            time += Time.deltaTime;
        }
    }

    public void CompleteInGameMission(int missionId) {
        ingameMission.OpenStar(missionId);
        ingameMission.FreashStars();
        uiCtrl.ShowMissionInfo("Star " + missionId + " complete", true);
    }

    public void FailInGameMission(int missionId) {
        ingameMission.CloseStar(missionId);
        ingameMission.FreashStars();
        uiCtrl.ShowMissionInfo("Star " + missionId + " failed", false);
    }

    /// <summary>
    /// After delay the bus is released (physics and control) or held, and the driving UI follows.
    /// </summary>
    public void ToggleUserCarEnable(bool on, float delay) {
        DOVirtual.DelayedCall(delay, () => {
            userCar.GetComponent<Rigidbody>().isKinematic = !on;
            userCar.GetComponent<RCCCarControllerV2>().canControl = on;
            if (on) {
                uiCtrl.ShowGameUI();
            } else {
                uiCtrl.HideGameUI();
            }
        });
    }

    /// <summary>
    /// The bus waits with its engine off until the start-bus button is pressed.
    /// </summary>
    public void StartBusUIShow() {
        ToggleEngine(false);
    }

    public void ToggleEngine(bool on) {
        RCCCarControllerV2 car = userCar.GetComponent<RCCCarControllerV2>();
        if (car.engineRunning != on) {
            car.KillOrStartEngine();
        }
        uiCtrl.startBusButton.gameObject.SetActive(!on);
    }

    public void TogglOnBusButton(bool on) {
        uiCtrl.onBusButton.gameObject.SetActive(on);
    }

    public void TogglOffBusButton(bool on) {
        uiCtrl.offBusButton.gameObject.SetActive(on);
    }

    /// <summary>
    /// Time is held until the button's click handler in CarParkUICtrl resumes it.
    /// </summary>
    public void OnBusUIShow() {
        TogglOnBusButton(true);
        TimeManager.scale = 0;
    }

    public void OffBusUIShow() {
        TogglOffBusButton(true);
        TimeManager.scale = 0;
    }

    public void ChangeGetOnBusCamera() {
        followCamera.ChangeCameraByName("GetOnBus", true);
    }

    /// <summary>
    /// Once the towed body is left behind, the back camera moves closer to the bus.
    /// </summary>
    public void ChangeBackCameraNear() {
        followCamera.transform.Find("CarBack").localPosition = backCameraNearPosition;
    }

    /// <summary>
    /// The radio: each step moves along musicList, and past the last track the radio turns off
    /// (""); the next step starts again from the first track. Step 0 only reports the track.
    /// </summary>
    public string PlayNextMuisc(int step) {
        if (step != 0) {
            nowMusicIndex += step;
            if (nowMusicIndex >= musicList.Length) {
                nowMusicIndex = -1;
            }
            if (nowMusicIndex < 0) {
                MasterAudio.PauseAllPlaylists();
            } else {
                MasterAudio.StartPlaylist(musicList[nowMusicIndex]);
            }
        }
        return nowMusicIndex < 0 ? string.Empty : musicList[nowMusicIndex];
    }

    public void AddSpeed() {
        userCar.GetComponent<RCCCarControllerV2>().maxspeed += giftSpeedAdd;
    }

    /// <summary>
    /// Posted by SuccessNode: the level is won. The main goal's star joins the side goals' stars;
    /// each star pays starBonus and every second under bonusTime pays timeBonusPerSecond. The
    /// level keeps its best star count and the next level of the mode opens, except in free mode.
    /// </summary>
    public void MissionComplete() {
        isOver = true;
        ToggleUserCarEnable(false, 0);

        ingameMission.OpenStar(0);
        ingameMission.FreashStars();
        int stars = ingameMission.starCount;
        int starB = stars * starBonus;
        int timeB = Mathf.Max(0, (int)(bonusTime - time)) * timeBonusPerSecond;
        uiCtrl.SetWinInfo(starB, timeB,
            "Stars " + stars + "/" + ingameMission.stars.Length + "," + stars + " x " + starBonus,
            "Time " + uiCtrl.GetTimeString(time) + ",Bonus under " + uiCtrl.GetTimeString(bonusTime), 0);
        Main.Sington().GetUserData().money += starB + timeB;

        // Free mode keeps no level record.
        if (!ModeInfo.GetSington().IsInFreeMode()) {
            int level = Main.Sington().GetUserData().nowlevel;
            GDELevelDataData levelData = Main.Sington().GetNowLevelData(level);
            if (levelData.nowStars < stars) {
                levelData.nowStars = stars;
            }
            GDELevelDataData nextLevel = Main.Sington().GetNowLevelData(level + 1);
            if (nextLevel != null) {
                nextLevel.isunlcok = true;
            }
        }

        uiCtrl.OpenWin();
    }
}
