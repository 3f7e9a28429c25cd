/*
 * With pesent percent chance, shows one randomly chosen hand-held object and hides the rest;
 * otherwise it hides them all and sets itemIndex to -1.
 */
using UnityEngine;

public class RandomObjectInHand : MonoBehaviour {
	public GameObject[] inHandObjects;
	public int pesent=50;
	public int itemIndex=-1;
	void Start () {
		ChangeObject ();
	}
	[ContextMenu("ChangeObject")]
	public void ChangeObject()
	{
		// The draw is 0..99, so pesent 50 passes on values 0–49.
		if(Random.Range(0,100)<pesent)
		{
			itemIndex=Random.Range(0,inHandObjects.Length);
			if(inHandObjects[itemIndex]!=null) inHandObjects[itemIndex].SetActive(true);
		}
		else
		{
			itemIndex=-1;
		}
		for(int i=0;i<inHandObjects.Length;i++)
		{
			bool settrue=(i==itemIndex);
			if(inHandObjects[i]!=null && inHandObjects[i].activeSelf!=settrue)
				inHandObjects[i].SetActive(settrue);
		}
	}
}
