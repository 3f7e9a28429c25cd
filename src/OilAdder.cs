using UnityEngine;

/// <summary>
/// Refills the oil of one mode (modeData.modes[modeIndex]).
/// </summary>
public class OilAdder : MonoBehaviour
{
    static OilAdder sington;

    public ModeData modeData;
    public int modeIndex;

    public static OilAdder GetSington() {
        if (sington == null) {
            sington = FindObjectOfType<OilAdder>();
        }
        return sington;
    }

    /// <summary>
    /// Adds percent of the tank, never above maxOil; e.g. 60 on a tank of 100 holding 30 gives 90.
    /// </summary>
    public void WatchADsdPlayerLife(int percent) {
        OilData oil = modeData.modes[modeIndex].oilData;
        oil.nowOil = Mathf.Min(oil.maxOil, oil.nowOil + oil.maxOil * percent / 100f);
    }
}
