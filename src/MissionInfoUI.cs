using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a mission message marked as a success or a failure.
/// </summary>
public class MissionInfoUI : MonoBehaviour
{
    public Text infoText;
    public GameObject successMark;
    public GameObject failMark;

    public void ShowInfo(string info, bool success)
    {
        gameObject.SetActive(true);
        infoText.text = info;
        successMark.SetActive(success);
        failMark.SetActive(!success);
    }
}
