/*
 * Picks and runs a weighted random reward. SetActionList turns each ActionConfigure weight into a
 * range of [0,1], stored in actionRateList as (start, end, share) in list order.
 * GetRandomActionIndex rolls a number and returns the range holding it, and InvokeRandomAction
 * invokes that entry's UnityEvent. A first-reward action with positive weight is tried on the
 * first call; when onlyFirstGiftReward is set, a PlayerPrefs flag limits it to once across
 * sessions. PlayRewardAnim shows a reward text and animation before applying a reward.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class FlyRewards : MonoBehaviour
{
    public bool onlyFirstGiftReward = true;
    private string GiftFlyRewardFirstTimePrefsKey = "GiftFlyRewardFirstReward";
    public ActionConfigure firstRewardAction = new ActionConfigure();
    public List<ActionConfigure> actionList = new List<ActionConfigure>();
    public List<Vector3> actionRateList = new List<Vector3>();

    /// <summary>
    /// Start this instance.
    /// 
    /// actionList可以通过 Unity Inspector 面板进行设置相应的 actionList，详情查看示例脚本 FlyRewardsDemo
    /// 
    /// 如果是在代码中添加 actionList 的动作可以调用 AddActionList(...) 或 SetActionList(...) 来添加
    /// </summary>
    void Start()
    {
        //如果已经设置了Action，就通过设置的Action进行设置参数，否则使用Inspector 参数面板的参数
        if (actionList.Count != 0)
        {
            SetActionList(actionList.ToArray());
        }
    }

    public void AddActionList(UnityAction action, float weight)
    {
        actionList.Add(new ActionConfigure(action, weight));
        // The whole list is rebuilt so every range is renormalized to include the new weight.
        SetActionList(actionList.ToArray());
    }

    public void SetActionList(params ActionConfigure[] actions)
    {
        actionRateList.Clear();
        actionList.Clear();
        float totalWeight = 0;
        for (int i = 0; i < actions.Length; i++)
        {
            // Regions start in raw units; e.g. weights 25, 25, 50 give (0,25,25), (25,50,25),
            // (50,100,50), which the loop below divides by 100 into (0,0.25,0.25),
            // (0.25,0.5,0.25), (0.5,1,0.5).
            Vector3 newRegion = new Vector3(totalWeight, totalWeight + actions[i].weight, actions[i].weight);
            totalWeight += actions[i].weight;
            actionRateList.Add(newRegion);
            actionList.Add(actions[i]);
        }

        for (int i = 0; i < actionRateList.Count; i++)
        {
            actionRateList[i] = actionRateList[i] / totalWeight;
        }
    }

    public int GetRandomActionIndex()
    {
        // Random.Range with float arguments can return exactly 1, which the range ending at 1
        // takes.
        float roll = UnityEngine.Random.Range(0f, 1f);
        for (int i = 0; i < actionRateList.Count; i++)
        {
            // With the ranges above, a roll of 0.3 fails the first (0.3 is not below 0.25) and is
            // taken by the second; when nothing matches, as with an empty list, the result is -1.
            if (actionRateList[i].x <= roll)
            {
                if(roll < actionRateList[i].y || actionRateList[i].y == 1)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    public void InvokeRandomAction()
    {
        if(firstRewardAction.weight > 0)
        {
            // The weight is zeroed first, so the first reward is considered at most once per
            // component instance, even when the PlayerPrefs check fails and a random reward runs
            // instead.
            firstRewardAction.weight = 0;
            if (!onlyFirstGiftReward || PlayerPrefs.GetInt(GiftFlyRewardFirstTimePrefsKey, 0) == 0)
            {
                PlayerPrefs.SetInt(GiftFlyRewardFirstTimePrefsKey, 1);
                firstRewardAction.action.Invoke();
                Debug.Log(GiftFlyRewardFirstTimePrefsKey, gameObject);
                return;
            }
        }
        int index = GetRandomActionIndex();
        Debug.Log("Random Action Index " + index + " --> TIme  " + Time.time);
        if (index != -1)
        {
            var action = actionList[index].action;
            if (null != action)
            {
                action.Invoke();
            }
        }
        else
        {
            Debug.LogError("Null Action", gameObject);
        }
    }

    #region PlayRewardAnim
    public static void PlayRewardAnim(int count, Text rewardValueText, GetRewardAnim anim, System.Action rewardValueAction)
    {
        PlayRewardAnim("+" + count, rewardValueText, anim, rewardValueAction);
    }

    public static void PlayRewardAnim(string info, Text rewardValueText, GetRewardAnim anim, System.Action rewardValueAction)
    {
        if (rewardValueText != null && anim != null)
        {
            rewardValueText.text = info;
            anim.PlayAnim();
            // The reward is applied anim.animTime later through DOTween; without a text or
            // animation it is applied at once.
            DOVirtual.DelayedCall(anim.animTime, () => { rewardValueAction(); });
        }
        else
        {
            rewardValueAction();
        }
    }
    #endregion

    [System.Serializable]
    public class ActionConfigure
    {
        //生成权重
        public float weight;
        //生成动作
        public UnityEvent action = new UnityEvent();

        public ActionConfigure()
        {
        }

        public ActionConfigure(UnityAction action, float weight)
        {
            this.weight = weight;
            this.action.RemoveAllListeners();
            if (null != action)
            {
                this.action.AddListener(action);
            }
        }
    }
}
