using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references for the loading screen animation; no behaviour yet.
/// </summary>
public class LoadingAnimate : MonoBehaviour {
    public Loading loading;
    public RectTransform car;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
