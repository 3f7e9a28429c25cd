/*
 * Progress bar: SetBar writes t into the Image's fillAmount, which Unity clamps to 0..1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class ParkInfo : MonoBehaviour {
    public Image bar;
	// Use this for initialization
	void Start () {
	}
    public void SetBar(float t)
    {
        bar.fillAmount = t;
    }
}
