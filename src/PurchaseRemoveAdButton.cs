public static class PurchaseRemoveAdButton
{
    public static string removeAdKey = "RemoveAds";

    /// <summary>
    /// The remove-ads purchase is on offer while the store has not recorded it as bought.
    /// </summary>
    public static bool CheckAvailable()
    {
        return !SDKManager.Instance().CheckRestoreItem(removeAdKey);
    }
}
