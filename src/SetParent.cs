/*
 * At Start, detaches this object to the top level of the scene, because a hierarchy root never has
 * a parent.
 */
using UnityEngine;

public class SetParent : MonoBehaviour {
	void Start () {
		Init ();
	}
	private void Init()
	{
		transform.parent = transform.root.parent;
	}
}
