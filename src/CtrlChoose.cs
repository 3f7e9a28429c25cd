/*
 * Stores the chosen control scheme in PlayerPrefs under "CtrlType" and shows only the marker in
 * yess that matches it.
 */
using UnityEngine;

public class CtrlChoose : MonoBehaviour
{
    public enum CtrlType {
        Buttons = 0,
        SteeringWheel = 1,
        Tilt = 2
    }

    public CtrlType nowType;
    public GameObject[] yess;

    public int nowChoose;
    // Start is called before the first frame update
    void Start() {
        nowChoose = PlayerPrefs.GetInt("CtrlType", 0);
        Freash();
    }

    void Freash() {
        for (int i = 0; i < yess.Length; i++) {
            yess[i].SetActive(false);
        }
        // The stored index is used directly, so it must lie within yess.
        yess[nowChoose].SetActive(true);
    }

    public void Choose1() {
        Choose(0);
    }

    public void Choose2() {
        Choose(1);
    }

    public void Choose3() {
        Choose(2);
    }

    public void Choose(int id) {
        nowChoose = id;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        // nowType is set only here; Start restores nowChoose but leaves nowType at its serialized
        // value.
        nowType = (CtrlType)id;
        Freash();
    }
}
