/*
 * Fills a FlyRewards component with reward actions chosen by the current game mode, and implements
 * those rewards. InitGiftRewardActions runs once: it hides every reward animation object, then
 * builds a school-bus, free-mode or default weighted list and hands it to SetActionList. Each Add
 * method logs, then calls FlyRewards.PlayRewardAnim with its own text, animation and callback. The
 * game state and sound therefore change only after the animation, or at once when none is set.
 * Free mode alone also sets a one-off first reward.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class FlyRewardsDemo : MonoBehaviour {

    public FlyRewards FlyRewardsAciton;
    //以下是因为动作方法为接口形式，不能直接复制属性。
    [Header("---金钱奖励")]
    public Text moneyRewardText;
    public GetRewardAnim moneyRewarAnim;
    public string moneySoundEffect;
    [Header("---内购 Money 金钱奖励")]
    public Text goldRewardText;
    public GetRewardAnim goldRewarAnim;
    public string goldSoundEffect;
    [Header("---wifi奖励")]
    public Text hpRewardText;
    public GetRewardAnim hpRewarAnim;
    public string hpSoundEffect;
    [Header("---油量奖励")]
    public Text oilText;
    public GetRewardAnim oilRewardAnim;
    public string oilSoundEffect;
    [Header("---食物奖励")]
    public Text foodText;
    public GetRewardAnim foodRewardAnim;
    public string foodSoundEffect;

    private bool InitRewardFlag = false;


	// Use this for initialization
	public void Start () {
        InitGiftRewardActions();
	}

    public void InitGetRewardAnimItems()
    {
        ToggleOjectActive(moneyRewarAnim, false);
        ToggleOjectActive(goldRewarAnim, false);
        ToggleOjectActive(hpRewarAnim, false);
        ToggleOjectActive(foodRewardAnim, false);
        ToggleOjectActive(oilRewardAnim, false);
    }

    public void InitGiftRewardActions()
    {
        if (InitRewardFlag)
        {
            return;
        }
        // The flag is set before the work, so a second call neither rebuilds the lists nor
        // re-hides the animation objects.
        InitRewardFlag = true;

        InitGetRewardAnimItems();

        List <FlyRewards.ActionConfigure> actionList = new List<FlyRewards.ActionConfigure>();

        //根据当前游戏模式进行分类
        if (ModeInfo.GetSington().IsInSchoolBusMode())
        {
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddMoney(1000); }, 25));    //四个金额，每个奖励25%概率
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddMoney(2000); }, 25));
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddMoney(3000); }, 25));
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddMoney(4000); }, 25));
        }
        else if (ModeInfo.GetSington().IsInFreeMode())
        {
            // Replaces any Inspector first reward; its weight 5 only needs to be positive, since
            // InvokeRandomAction uses it as an on flag before zeroing it.
            FlyRewardsAciton.firstRewardAction = new FlyRewards.ActionConfigure(() => { AddFoodGift(31); }, 5);
            // Weights sum to 100, so the shares read as percent: food 11 for rolls in [0,0.4),
            // food 21 in [0.4,0.65), food 31 in [0.65,0.85), oil 60 in [0.85,0.95) and oil 100 in
            // [0.95,1].
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddFoodGift(11); }, 40));
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddFoodGift(21); }, 25));
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddFoodGift(31); }, 20));
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddOilPercent(60); }, 10));
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddOilPercent(100); }, 5)); 
        }
        else
        {
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddMoney(1000); }, 20));    //五个动作，每个动作20%概率
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddMoney(2000); }, 20));
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddMoney(3000); }, 20));
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddMoney(4000); }, 20));
            actionList.Add(new FlyRewards.ActionConfigure(() => { AddSpeed(); }, 20));
        }

        FlyRewardsAciton.SetActionList(actionList.ToArray());
    }

    public void temp()
    {

    }

    #region AddGift
    public void AddMoney(int count)
    {
        Debug.Log("AddMoneu " + count + " --> TIme " + Time.time);
        // count is captured by the lambda and added to the money only when PlayRewardAnim calls
        // it.
        FlyRewards.PlayRewardAnim(count, moneyRewardText, moneyRewarAnim, () => { Main.Sington().GetUserData().money += count; PlaySound(moneySoundEffect); });
    }

    public void AddGoldMoney(int count)
    {
        Debug.Log("AddGoldMoney " + count + " --> TIme " + Time.time);
    }

    public void AddOilPercent(int percent)
    {
        Debug.Log("AddOil " + percent + " --> TIme " + Time.time);
        // The text reads like "+ 60%"; the percentage reaches OilAdder when the animation ends.
        FlyRewards.PlayRewardAnim("+ " + percent + "%", oilText, oilRewardAnim, () => { OilAdder.GetSington().WatchADsdPlayerLife(percent); PlaySound(oilSoundEffect); });
    }

    public void AddFoodGift(int num)
    {
        Debug.Log("AddFood " + num + " --> TIme " + Time.time);
        // Each food item pays freeModeCheckPointReward money, e.g. 11 items at a reward of 50 add
        // 550; triggerInCount and the on-screen gift counter rise by the same count.
        FlyRewards.PlayRewardAnim(num, foodText, foodRewardAnim, () => { Main.Sington().GetUserData().money += num * Main.Sington().GetUserData().freeModeCheckPointReward; FreeModeCheckPointManager.single.triggerInCount += num; CarParkGameRule.single.uiCtrl.giftsCount.ChangeNum(CarParkGameRule.single.uiCtrl.giftsCount.GetNume() + num, null); PlaySound(foodSoundEffect); });
    }

    /// <summary>
    /// 为了方便客户端后续查询，所有的Gift Play Seound 必须调用这个接口
    /// </summary>
    /// <param name="soundEffect"></param>
    public static void PlaySound(string soundEffect)
    {
        if(!string.IsNullOrEmpty(soundEffect))
        {
            MasterAudio.PlaySound(soundEffect);
        }
    }

    public void AddSpeed()
    {
        Debug.Log("Addspeed" + " --> TIme " + Time.time);
        CarParkGameRule.single.AddSpeed();
    }

    public void AddHpPercent(float hpPercent)
    {
    }
    #endregion

    public static void ToggleOjectActive<T>(T obj, bool flag)
        where T : Component
    {
        // Ignores a null object and skips SetActive when the object is already in the wanted
        // state.
        if (null != obj && obj.gameObject.activeSelf != flag)
        {
            obj.gameObject.SetActive(flag);
        }
    }
}
