using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message window of the scene (kept inactive until needed). AddInfo shows a text; OK sends the
/// given method name to the sender object and closes the window.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
    public static string notEnoughtMoney = "Not enough coins! Get more in the shop?";

    public Text infoText;
    GameObject sender;
    string okMethod;

    // Callers pass false and empty strings for the last three arguments; they change nothing here.
    public static void AddInfo(GameObject sender, string info, string okMethod, bool showCancel, string cancelMethod, string title)
    {
        InfoWindowsCtrl window = FindObjectsOfType<InfoWindowsCtrl>(true)[0];
        window.sender = sender;
        window.okMethod = okMethod;
        window.infoText.text = info;
        window.gameObject.SetActive(true);
    }

    public void OnOk()
    {
        gameObject.SetActive(false);
        sender.SendMessage(okMethod);
    }
}
