using UnityEngine;

/// <summary>
/// Free mode's collection count: triggerInCount is what the player has picked up in this run
/// (food gifts add their amount); the HUD's gift counter shows it.
/// </summary>
public class FreeModeCheckPointManager : MonoBehaviour
{
    public static FreeModeCheckPointManager single;

    public int triggerInCount;

    void Awake() {
        single = this;
    }
}
