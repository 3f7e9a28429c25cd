using UnityEngine;

/// <summary>
/// Closes the open offers to unlock an item (coins or an ad) when the garage changes tab.
/// </summary>
public static class WatchAdToUnlockItem
{
    public static void CloseInfo()
    {
        foreach (NewUnlockItem offer in Object.FindObjectsOfType<NewUnlockItem>())
        {
            offer.HideButton();
        }
    }
}
