/*
 * Fails mission missionId once enough hits pile up, counting only NPC hits when onlyNpc is set and
 * all hits otherwise, and opens that mission's star at start.
 */
using UnityEngine;

public class CarHitDetect : EasyPrefabExData
{
	public bool onlyNpc = false;
	public int maxTime = 1;
	public int missionId = 2;
	// Use this for initialization
	void Start ()
	{
		// The star for missionId is opened and the star display refreshed before any hit is
		// counted.
		CarParkGameRule.single.ingameMission.OpenStar (missionId);
		CarParkGameRule.single.ingameMission.FreashStars ();
	}

	public override void GetExData ()
	{
		base.GetExData ();
		RegisterValue (onlyNpc, "onlyNpc");
		RegisterValue (missionId, "missionId");
		RegisterValue (maxTime, "maxTime");
	}

	// Update is called once per frame
	void Update ()
	{
		// With maxTime 1, the first counted hit already meets the >= test; deactivating the object
		// stops Update, so the mission is failed only once.
		if ( onlyNpc) {
			 
			if (CarParkGameRule.single.ingameMission.npcHitTimes >= maxTime) {
				CarParkGameRule.single.FailInGameMission (missionId);
				gameObject.SetActive (false);
			}
		} else {
			if (CarParkGameRule.single.ingameMission.totalHitTimes >= maxTime) {
				CarParkGameRule.single.FailInGameMission (missionId);
				gameObject.SetActive (false);
			}
		}
	}
}
