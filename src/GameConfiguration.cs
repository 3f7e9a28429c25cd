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
        foreach (GDELevelDataData level in Main.Sington().GetAnyData<GDELevelDataData>("LevelData"))
        {
            stars += level.nowStars;
        }
        return stars;
    }
}
