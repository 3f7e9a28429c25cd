using GameDataEditor;

public static class GameConfiguration
{
    // Stars needed to unlock free mode.
    public const int NeedUnlockStar = 36;

    /// <summary>
    /// Stars earned over every level record.
    /// </summary>
    public static int GetNowUnLockStar()
    {
        int stars = 0;
        foreach (string key in Main.Sington().GetKeysBySchema("LevelData"))
        {
            GDELevelDataData level;
            Main.Sington().GetGameDate().TryGetCustom(key, out level);
            stars += level.nowStars;
        }
        return stars;
    }
}
