/*
 * Each frame, compares the in-game mission's total run distance with distance and, once it is
 * strictly greater, completes missionId and deactivates itself so completion fires only once.
 */
using UnityEngine;

public class CarDistanceDetect : EasyPrefabExData {

	public float distance = 100;
	public int missionId = 2;
	// Use this for initialization
	void Start () {
	
	}

	public override void GetExData ()
	{
		base.GetExData ();
		RegisterValue (distance, "distance");
		RegisterValue (missionId, "missionId");
	}
	
	// Update is called once per frame
	void Update () {
	
		if( CarParkGameRule.single.ingameMission.totalRunDistance > distance ){
			CarParkGameRule.single.CompleteInGameMission( missionId );
			gameObject.SetActive (false);
		}

	}
}
