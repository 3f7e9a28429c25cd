using UnityEngine;
using DG.Tweening;
public class Pai : MonoBehaviour {
    public Material mat;
	// Use this for initialization
	void Start () {
        
       mat= GetComponent<Renderer>().material;
       // Pulses the material between its colour and half-white forever.
       mat.DOColor(Color.white*0.5f, 0.8f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
	}
    /// <summary>
    /// Shared by all instances, so the gizmo toggle applies to every Pai.
    /// </summary>
    static bool show = true;
	// Update is called once per frame
	void Update () {
	
	}
    void OnDrawGizmos() {
        if (show)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position, 5f);
        }
    }
}
