/*
 * Once the park area reports success, completes the node and releases the body attached to the
 * parked vehicle: its CharacterJoint is cleared and its Rigidbody made kinematic. Completion
 * unregisters the main or other target, plays a sound, resets the camera index to 0, switches to
 * Camera1 and then CarBack, and hides the area.
 */
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using EventCenter;

public class UnlockBodyNode : MissionNode
{
    public ParkArea parckAre;

    /// <summary>
    /// Chooses both the red minimap color and the target list used on start and completion.
    /// </summary>
    public bool isOther;

    private void Awake()
    {
        if (isOther)
        {
            parckAre.GetComponent<MiniMapPoint>().uiColor = Color.red;
        }
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue(isOther, "isOther");
    }

    public override void MissionInit()
    {
        base.MissionInit();
        parckAre.gameObject.SetActive(false);
    }

    public override void MissionStart()
    {
        base.MissionStart();
        parckAre.gameObject.SetActive(true);
        if (isOther)
        {
            CarParkGameRule.single.ingameMission.othertarget.Add(transform);
        }
        else
        {
            CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
        }
    }

    void Update()
    {
        if (isActive)
        {
            if (parckAre.succeed)
            {
                MissionComplete();

                // The body is reached through the PartyBus on the root of whatever touched the
                // area center; if that root has no PartyBus, this line throws.
                GameObject body = parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody;
                body.GetComponent<CharacterJoint>().connectedBody = null;
                // Kinematic stops physics from moving the body once the joint no longer holds it.
                body.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
    }

    public override void MissionComplete()
    {
        // Removes from the same list MissionStart added to, selected by the same isOther value.
        if (isOther)
        {
            CarParkGameRule.single.ingameMission.othertarget.Remove(transform);
        }
        else
        {
            CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
        }

        MasterAudio.PlaySound("BodyConnect");
        CarParkGameRule.single.ChangeBackCameraNear();
        CarParkGameRule.single.nowCameraIndex = 0;
        CarParkGameRule.single.followCamera.ChangeCameraByName("Camera1", true);
        CarParkGameRule.single.followCamera.ChangeCameraByName("CarBack", true);

        parckAre.gameObject.SetActive(false);
        base.MissionComplete();
    }
}
