/*
 * Starts itself from Start. After 0.1 s it places the user car 3 units above this node with the
 * node's rotation, outside free mode only, then re-enables the car and completes. Completion waits
 * 2 s and first shows the start-bus UI, unless isFinishAnimationStart is set or school bus mode is
 * on.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using EventCenter;

public class SetCarPositionNode : MissionNode
{
      public GameObject view;
      public bool isFinishAnimationStart;

      private void Start()
      {
		MissionInit();
		MissionStart();
      }

      public override void GetExData ()
	{
		base.GetExData ();
		RegisterValue (isFinishAnimationStart, "isFinishAnimationStart");
	}

	public override void MissionInit()
	{
		view.SetActive (false);
		base.MissionInit ();
	}

	public override void MissionStart()
	{
		base.MissionStart ();
		// The 0.1 s Invoke defers the placement past the frame in which the node started.
		Invoke ("SetCarPosition", 0.1f);
	}

	void SetCarPosition()
	{
		if (!ModeInfo.GetSington().IsInFreeMode())
		{

			Transform carTransform = CarParkGameRule.single.userCar.transform;
			// Example: a node at (10, 0, 5) puts the car at (10, 3, 5).
			carTransform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
			carTransform.eulerAngles = transform.eulerAngles;

			MissionComplete();
			CarParkGameRule.single.ToggleUserCarEnable(true, 0.5f);
		}
		else {
			MissionComplete();
			CarParkGameRule.single.ToggleUserCarEnable(true, 0.5f);
		}
	}

	public override void MissionComplete()
	{
		if (!isFinishAnimationStart && !ModeInfo.GetSington().IsInSchoolBusMode())
		{
			DOVirtual.DelayedCall(2, () =>
			{
				CarParkGameRule.single.StartBusUIShow();
				base.MissionComplete();
			});
		}
		else
		{
			DOVirtual.DelayedCall(2, () =>
			{
				base.MissionComplete();
			});
		}
	}
}
