using UnityEngine;

public static class TimeManager
{
    // Game speed: 0 pauses the game, 1 runs it.
    public static float scale
    {
        get { return Time.timeScale; }
        set { Time.timeScale = value; }
    }
}
