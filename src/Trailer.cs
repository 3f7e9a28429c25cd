/*
 * Places the trailer at a saved local pose, sets its rigidbody's centre of mass and makes it
 * kinematic. Half a second later it detaches the trailer to the scene top level, keeping its world
 * pose.
 */
using UnityEngine;

public class Trailer : MonoBehaviour {
	public Transform center;
	public Vector3 pos;
	public Vector3 angle;

	void Start () {
		GetComponent<Rigidbody> ().centerOfMass = center.localPosition;
		GetComponent<Rigidbody> ().isKinematic = true;
		transform.localPosition = pos;
		transform.localEulerAngles=angle;
		Invoke ("Init", 0.5f);
	}
	void Init()
	{
		transform.SetParent(transform.root.parent,true);
	}

	public void Connect()
	{

	}
	
	
	[ContextMenu("SaveData")]
	void SaveData()
	{
		pos=transform.localPosition;
		angle=transform.localEulerAngles;
	}

}
