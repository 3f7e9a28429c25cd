/*
 * Posts a MissionComplete notification through the default notification center as soon as it
 * starts; init and completion only call the base.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using EventCenter;

public class SuccessNode : MissionNode
{
	public override void MissionInit()
	{
		base.MissionInit ();
	}

	public override void MissionStart()
	{
		base.MissionStart ();
		NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
	}

	public override void MissionComplete()
	{
		base.MissionComplete ();
	}
}
