/*
 * Shows one of two objects depending on whether a reward ad is ready. It polls SDKManager every
 * frame and toggles the objects only when readiness changes. A click starts the ad when ready and
 * otherwise fires onNoAvailable; OnRewardAdCompleted re-reads readiness and fires OnReward.
 */
using UnityEngine;

//这部分有部分功能和 WatchAdWitchTwoStates 重合，所以重写父类 SDKComponent,而不继承 WatchAdWitchTwoStates
//没有继承可以避免不必要的麻烦（比如含有方法、字段等接口）
public class WatchAdWitchTwoStates_FlyReward : SDKComponent
{
    [System.Serializable]
    public class WatchAdButton : UnityEngine.Events.UnityEvent { }
    public bool adStateFlag;
    /// <summary>
    /// Starts true while adStateFlag starts false, and Awake applies SetAdState, so the
    /// not-available object shows until the first ready poll.
    /// </summary>
    public bool preAdStateFalg = true;
    public GameObject availableObject;
    public GameObject noAvailableObject;
    public WatchAdButton onNoAvailable = new WatchAdButton();
    public WatchAdButton OnReward = new WatchAdButton();

    private void Awake()
    {
        SetAdState();
    }

    private void Update()
    {
        CheckVidwoAdPreloadState();
    }

    [ContextMenu("CheckVidwoAdPreloadState")]
    public void CheckVidwoAdPreloadState()
    {
        adStateFlag = SDKManager.Instance().IsRewardAdReady();
        if (preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        if(null != availableObject)
        {
            availableObject.gameObject.SetActive(adStateFlag);
        }
        if(null != noAvailableObject)
        {
            noAvailableObject.gameObject.SetActive(!adStateFlag);
        }

        // Recording the applied state lets CheckVidwoAdPreloadState skip SetActive calls on
        // unchanged frames.
        preAdStateFalg = adStateFlag;
    }

    public void OnClickWatchVideo()
    {
        if (adStateFlag)
        {
            SDKManager.Instance().WatchRewardAd(this);
        }
        else if(null != onNoAvailable)
        {
            onNoAvailable.Invoke();
        }
    }

    public override void OnRewardAdCompleted()
    {
        CheckVidwoAdPreloadState();
        if(null != OnReward)
        {
            OnReward.Invoke();
        }
    }
}
