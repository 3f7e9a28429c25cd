// Stand-in for the ads and billing SDK: billing answers unpaid, nothing is restored and no reward ad is
// ready. Only a test's own code may switch paid/adReady/restored; the answers then go back to the game's
// SDKComponent (BuySucceeded, SubscribeSucceeded, OnRewardAdCompleted). Fresh after Engine.Reset().
using System.Collections.Generic;
using UnityEngine;

public class SDKManager
{
    static SDKManager instance;

    static SDKManager() { Engine.Resetting += () => instance = null; }

    public static SDKManager Instance() => instance ?? (instance = new SDKManager());

    /// <summary>Test switch: purchases and subscriptions succeed.</summary>
    public bool paid;
    /// <summary>Test switch: a reward ad is ready and watched to the end.</summary>
    public bool adReady;
    /// <summary>Test switch: item keys a restore finds bought.</summary>
    public readonly HashSet<string> restored = new HashSet<string>();
    public bool isAdmobInterstitialOpen;

    /// <summary>Asks to buy the item; component.BuySucceeded() runs only when paid.</summary>
    public void BillItem(MonoBehaviour component, string key)
    {
        Debug.Log("BillItem " + key + (paid ? ": paid" : ": not paid"));
        if (paid) Call(component, "BuySucceeded");
    }

    public bool CheckRestoreItem(string key) => restored.Contains(key);

    public bool IsRewardAdReady() => adReady;

    /// <summary>Shows a reward ad; component.OnRewardAdCompleted() runs only when one is ready.</summary>
    public void WatchRewardAd(MonoBehaviour component)
    {
        Debug.Log(adReady ? "Reward ad watched" : "Reward ad not ready");
        if (adReady) Call(component, "OnRewardAdCompleted");
    }

    /// <summary>Shows the subscription offer; component.SubscribeSucceeded() runs only when paid.</summary>
    public void SubscribeOffer(MonoBehaviour component)
    {
        Debug.Log("SubscribeOffer" + (paid ? ": subscribed" : ""));
        if (paid) Call(component, "SubscribeSucceeded");
    }

    // The component's class lives in the game, which this library cannot name.
    static void Call(MonoBehaviour component, string method) => component.GetType().GetMethod(method, System.Type.EmptyTypes).Invoke(component, null);
}
