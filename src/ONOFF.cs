using UnityEngine;

public class ONOFF : MonoBehaviour {

	public UnityEngine.UI.Image on;
	public UnityEngine.UI.Image off;
	UnityEngine.UI.Toggle toggle;
	// Use this for initialization
	void Start () {
		toggle=GetComponent<UnityEngine.UI.Toggle>();
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only the off picture is toggled; on stays visible underneath and is hidden only when off
		// is drawn over it.
		if(toggle.isOn){
			off.enabled=false;
		}else{
			off.enabled=true;
		}
	}
}
