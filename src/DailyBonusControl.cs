using UnityEngine;

public static class DailyBonusControl
{
    /// <summary>
    /// True on the first call of each calendar day; the day is remembered in PlayerPrefs.
    /// </summary>
    public static bool TodayIsFirstEnterGame()
    {
        string today = System.DateTime.Now.ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString("LastEnterDay", string.Empty) == today)
        {
            return false;
        }
        PlayerPrefs.SetString("LastEnterDay", today);
        return true;
    }
}
