using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offer to unlock a locked item: shows its price; the coin button pays with coins, the ad button
/// unlocks after a completed reward ad.
/// </summary>
public class NewUnlockItem : SDKComponent
{
    public Text priceText;
    System.Action coinAction;
    System.Action adAction;

    public void SetMoneyButton(string price, System.Action coinAction, System.Action adAction)
    {
        this.coinAction = coinAction;
        this.adAction = adAction;
        priceText.text = price;
        gameObject.SetActive(true);
    }

    public void OnCoinClick()
    {
        coinAction();
    }

    public void OnAdClick()
    {
        SDKManager.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        adAction();
    }

    public void HideButton()
    {
        gameObject.SetActive(false);
    }
}
