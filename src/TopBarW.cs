using UnityEngine;

/// <summary>
/// Garage top bar: opens the daily bonus and first purchase panels.
/// </summary>
public class TopBarW : MonoBehaviour
{
    public GameObject dailyPanel;
    public GameObject firstPurchasePanel;

    public void OnDailyClick()
    {
        dailyPanel.SetActive(true);
    }

    public void OnFirstPuechaseClick()
    {
        firstPurchasePanel.SetActive(true);
    }
}
