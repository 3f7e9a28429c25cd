/*
 * Base for SDK callback receivers, with empty purchase and reward-ad hooks and a subscription
 * check. CheckIsSubscribe runs the action only when subscribed; otherwise it requests a
 * subscription offer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class SDKComponent : MonoBehaviour {
	public virtual void BuySucceeded(){

	}

	public virtual void SubscribeSucceeded(){
		CarWashHome.single.SubscribeSucceeded (this);
	}

	public void CheckIsSubscribe(UnityAction a){
		if (Main.Sington ().GetUserData ().IsSubscribe) {
			a();
		} else {
			SDKManager.Instance ().SubscribeOffer (this);
		}
	}

	public virtual void OnRewardAdCompleted(){

	}
}
