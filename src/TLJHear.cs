/*
 * Turns this object about its local Y axis by up to ±10 degrees following horizontal input, easing
 * at 50 degrees per second, with X fixed at -90.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class TLJHear : MonoBehaviour {
	private float nowangel;
	void Start () {
	}
	
	void Update () {
		nowangel=Mathf.MoveTowards(nowangel,CrossPlatformInputManager.GetAxis("Horizontal")*10,50*Time.deltaTime);
		transform.localEulerAngles=new Vector3(-90,nowangel,0);
	}
}
