using UnityEngine;

/// <summary>
/// Scene loads go through the loading scene: LoadScene opens it, and the Loading component there
/// loads the target after a short wait. Without a target (game start) it goes on to the cover.
/// </summary>
public class Loading : MonoBehaviour
{
    static string nextScene;

    // Seconds of real time the loading scene stays up.
    public float waitTime = 1f;
    string targetScene;

    public static void LoadScene(string scene)
    {
        LoadScene(scene, "Loading");
    }

    public static void LoadScene(string scene, string loadingScene)
    {
        nextScene = scene;
        Application.LoadLevel(loadingScene);
    }

    void Awake()
    {
        targetScene = string.IsNullOrEmpty(nextScene) ? "Cover" : nextScene;
        nextScene = null;
    }

    void Update()
    {
        waitTime -= Time.unscaledDeltaTime;
        if (waitTime <= 0)
        {
            enabled = false;
            Application.LoadLevel(targetScene);
        }
    }
}
