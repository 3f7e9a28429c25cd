using UnityEngine;

/// <summary>
/// Switches the scene's rain on and off.
/// </summary>
public class SceneChanger : MonoBehaviour
{
    public GameObject rain;

    public void StopRain() {
        rain.SetActive(false);
    }

    public void StartRain() {
        rain.SetActive(true);
    }
}
