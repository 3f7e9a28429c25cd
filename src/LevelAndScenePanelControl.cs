using UnityEngine;

/// <summary>
/// Garage panel holding the level select windows (its children); Show opens the one for the
/// current mode.
/// </summary>
public class LevelAndScenePanelControl : MonoBehaviour
{
    public static LevelAndScenePanelControl instance;

    void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        foreach (LevelSelect window in GetComponentsInChildren<LevelSelect>(true))
        {
            if (window.isSchoolModePanel == ModeInfo.GetSington().IsInSchoolBusMode())
            {
                window.OpenWindow();
            }
        }
    }
}
