/*
 * Schedules and runs the flying gift. Update counts nowTime down while no gift is showing. At
 * zero, StartShow switches to a gift playlist, activates the gift, gives the FlyFollowSpline a
 * random path and restarts it. ShowOver, reached directly or through Close after a successful ad,
 * hides the gift, restarts the countdown and restores the playlist saved in gameBGMusic. Clicking
 * the gift opens DialogPanel_FlyReward in ad-choice mode with OnWatchAdSucceed and OnNoAD as
 * callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Events;
using FluffyUnderware.Curvy;

public class FlyRewardControl : MonoBehaviour
{
    /// <summary>
    /// Playlist that was running before the gift started; set in ChangeToGiftStateMusic and emptied
    /// once ChangeToNormalMusic restarts it.
    /// </summary>
    private string gameBGMusic;
    [Header("")]
    public DialogPanel_FlyReward dialogPanel_FlyReward;
    [SerializeField]
    private FlyFollowSpline _flyFollowSpline;
    public FlyFollowSpline flyFollowSpline
    {
        get
        {
            CheckFlyFollowSpline();
            return _flyFollowSpline;
        }
    }
    public GameObject flyingGift;
    private bool isShowing = false;
    [Header("---出现时间间隔（单位：秒）")]
    public float intervalTime = 120;
    [Header("---当前剩余时间（单位：秒）")]
    public float nowTime = 120;
    [Header("---Gift背景音乐列表（随机）")]
    public List<string> giftBGMusics = new List<string>() { "GIFT"};
    [Header("---飞行曲线列表列表（随机）")]
    public List<CurvySplineBase> pathList = new List<CurvySplineBase>();
    public UnityEvent watchAdSucceedEvents = new UnityEvent();

    void Start()
    {
        Init();
    }

    void CheckFlyFollowSpline()
    {
        if(null == _flyFollowSpline)
        {
            _flyFollowSpline = GetComponentInChildren<FlyFollowSpline>();
        }
    }

    public void Init()
    {
        for(int i = 0; i < pathList.Count; i++)
        {
            // After RemoveAt the next item shifts into index i, so i is stepped back to test that
            // slot again; e.g. [A, null, null, B] becomes [A, B].
            if(null == pathList[i])
            {
                pathList.RemoveAt(i);
                i--;
            }
        }

        CheckFlyFollowSpline();
        flyingGift.gameObject.SetActive(false);
        nowTime = intervalTime;
    }

    public void Update()
    {
        if (isShowing)
        {
            return;
        }
        else
        {
            // The countdown is frozen while isShowing is true; with intervalTime 120 the next gift
            // appears 120 s after the previous one ended.
            if(nowTime <= 0)
            {
                StartShow();
            }
            else
            {
                nowTime -= Time.deltaTime;
            }
        }
    }


    public void StartShow()
    {
        //Gift出现时临时切换到 Gift BGM ，Gift结束后切换回原来的背景音乐。
        ChangeToGiftStateMusic();
        flyingGift.gameObject.SetActive(true);
        isShowing = true;
        flyFollowSpline.Spline = RandomGiftPath();
        flyFollowSpline.ReStart();

        // The analytics category gets a prefix for free mode or school-bus mode, and none
        // otherwise.
        GoogleAnalyticsLogEvent( (ModeInfo.GetSington().IsInFreeMode() ? "FreeMode  --> " : (ModeInfo.GetSington().IsInSchoolBusMode() ? "SchoolMode --> " : string.Empty)) + "Fly Git StartShow", Application.loadedLevelName, string.Empty, 0);

        Debug.Log(name + " StartShow " + flyFollowSpline.Spline.name + " --> Time " + Time.time,gameObject);
    }

    public CurvySplineBase RandomGiftPath()
    {
        if (pathList.Count == 0)
        {
            Debug.LogError("Empty Gift path", gameObject);
            return flyFollowSpline.Spline;
        }
        // Random.Range with ints excludes the upper bound, giving 0 to Count*100-1; the remainder
        // is then a valid index, e.g. with 3 paths a roll of 157 gives 157 % 3 = 1.
        int index = UnityEngine.Random.Range(0, pathList.Count * 100) % pathList.Count;
        return pathList[index];
    }

    public void ShowOver()
    {
        Debug.Log(name + " ShowOver --> Time " + Time.time, gameObject);
        flyingGift.gameObject.SetActive(false);
        nowTime = intervalTime;
        isShowing = false;
        ChangeToNormalMusic();
    }

    public void OnWatchAdSucceed()
    {
        if(null != watchAdSucceedEvents)
        {
            watchAdSucceedEvents.Invoke();
        }
        Close();
        Debug.Log("close");

        GoogleAnalyticsLogEvent("Fly Git OnWatchAdSucceed", Application.loadedLevelName, string.Empty, 0);
    }

    public void Close()
    {
        ShowOver();
    }

    public void OnClickGift()
    {
        // Only the success and no-ad callbacks are passed, so the dialog's no button just closes
        // it.
        dialogPanel_FlyReward.ShowInfo("Get a gift by watching a short video!", null, false, OnWatchAdSucceed, OnNoAD);

        GoogleAnalyticsLogEvent("Fly Git On Click Gift", Application.loadedLevelName, string.Empty, 0);
    }

    public void OnNoAD()
    {
        dialogPanel_FlyReward.ShowInfo("No Ad Available!\n PLEASE CHECK YOUR INTERNET CONNECTION", null, true);
    }

    
    #region BGMusic
    public void ChangeToGiftStateMusic()
    {
        gameBGMusic = DarkTonic.MasterAudio.PlaylistController.InstanceByName("PlaylistController").startPlaylistName;
        string giftBGMusicName = RandomGiftBgMusic();
        DarkTonic.MasterAudio.MasterAudio.StartPlaylist("PlaylistController", giftBGMusicName);
    }

    public string RandomGiftBgMusic()
    {
        List<string> list = new List<string>();
        list.AddRange(giftBGMusics);
        // The current game playlist is removed so the gift music differs from it; if nothing else
        // is left, the game playlist is chosen and simply restarts.
        list.Remove(gameBGMusic);

        if (list.Count == 0)
        {
            return gameBGMusic;
        }

        int index = UnityEngine.Random.Range(0, list.Count * 100) % list.Count;
        return list[index];
    }

    public void ChangeToNormalMusic()
    {
        DarkTonic.MasterAudio.MasterAudio.StartPlaylist("PlaylistController", gameBGMusic);
        gameBGMusic = string.Empty;
    }
    #endregion

    #region GoogleAnalytics
    public static void GoogleAnalyticsLogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        // Events are dropped when no GoogleAnalyticsV4 instance exists.
        if(null != GoogleAnalyticsV4.getInstance())
        {
            GoogleAnalyticsV4.getInstance().LogEvent(eventCategory, eventAction, eventLabel, value);
        }
    }
    #endregion
}
