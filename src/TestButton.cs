/*
 * Has empty Start and Update methods and no other members.
 */
using UnityEngine;

public class TestButton : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
}
