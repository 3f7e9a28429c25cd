using UnityEngine;

/// <summary>
/// Direct scene change, without the loading scene.
/// </summary>
public static class ChangeScene
{
    // effect picks a transition look; the scene loads the same way with any value.
    public static void StartChange(string scene, int effect = 0)
    {
        Application.LoadLevel(scene);
    }
}
