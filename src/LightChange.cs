using UnityEngine;
using DG.Tweening;

public class LightChange : MonoBehaviour {
    Light slight;
    // Use this for initialization
    void Start () {
	    slight=GetComponent<Light>();
        // Fades red to green to blue and back forever; Yoyo reverses the whole 1.5 second
        // sequence.
        Sequence s = DOTween.Sequence();
        s.Append(slight.DOColor(Color.red, 0.5f));
        s.Append(slight.DOColor(Color.green, 0.5f));
        s.Append(slight.DOColor(Color.blue, 0.5f));
        s.SetLoops(-1, LoopType.Yoyo);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
