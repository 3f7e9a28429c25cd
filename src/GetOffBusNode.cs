/*
 * Runs a bus stop where the doors open after parking. Init hides the park area and shows or hides
 * the station; start shows the area and registers this node as a main target. Update plays a
 * scripted pull-in on the first touch of the area's center and schedules parkSucceedOk, which acts
 * once the area reports success. ParkOK then opens the doors straight away in school bus mode or
 * waits for the off-bus UI button, and in both cases calls StartWalk on the BusRoadInfo of the
 * parked target; MissionComplete gives control back.
 */
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityStandardAssets.CrossPlatformInput;
using EventCenter;

public class GetOffBusNode : MissionNode
{
      [Header("获取用户主车")]
      Transform userCar;
      [Header("开始动画开始位置")]
      public Transform startPoint;
      [Header("汽车移动动画1结束位置")]
      public Transform endPoint1;

      /// <summary>
      /// Seconds added to the 1.5 s base before the brake sound in CarTaskAnim; with the default 0
      /// it plays 1.5 s after the pull-in starts.
      /// </summary>
      public float brakeSoundDelay;

      public ParkArea parkAre;

      public int peopleNumber = 1;

      public List<DancePeople> getOutList = new List<DancePeople>();

      public PeoplePositions peoplePositions;

      private BusRoadInfo info;

      private int nowindex;

      public bool haveBusStation = true;

      public GameObject busStation;

      public GameObject busStationPost;

      public GameObject smoke;
      /// <summary>
      /// Update schedules parkSucceedOk on every frame the car touches the area, so this flag makes
      /// ParkOK run once even with many calls pending.
      /// </summary>
      private bool DoOnce = true;
      /// <summary>
      /// Lets CarTaskAnim run only on the first frame the car touches the area center.
      /// </summary>
      bool isAnmiDoOnce = true;

      public override void MissionInit ()
      {
            base.MissionInit();
            parkAre.gameObject.SetActive(false);
            userCar = CarParkGameRule.single.userCar.GetComponent<Transform>();
            if (haveBusStation)
            {
                  busStation.SetActive(true);
            }
            else
            {
                  busStation.SetActive(false);
            }
      }

      public override void MissionStart ()
      {
            base.MissionStart();
            parkAre.gameObject.SetActive(true);
            CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
      }

      /// <summary>
      /// obj must carry a BusRoadInfo, because both door paths call StartWalk on it. Outside school
      /// bus mode this node subscribes to OffBusButtonClicked and posts OffBusUIShow 1.5 s later;
      /// in school bus mode car control is handed back and the doors open at once.
      /// </summary>
      void ParkOK(GameObject obj)
      {
            print("open door");
            if (busStationPost != null)
            {
                  busStationPost.SetActive(false);
            }
            info = obj.GetComponent<BusRoadInfo>();

            CarParkGameRule.single.ChangeGetOnBusCamera();

            if (!ModeInfo.GetSington().IsInSchoolBusMode())
            {
                  NotificationCenter.DefaultCenter.AddObserver(this, "OffBusButtonClicked");
                  DOVirtual.DelayedCall(1.5f, () =>
                  {
                        NotificationCenter.DefaultCenter.PostNotification(this, "OffBusUIShow");
                  });
            }
            else
            {
                  CarParkGameRule.single.CarControl = true;
                  UITween.ShowTween("DoorMove");
                  MasterAudio.PlaySound("air_Brake");
                  DOVirtual.DelayedCall(1f, () =>
                  {
                        MasterAudio.PlaySound("Door_Open");
                  });
                  info.StartWalk(this);
            }
      }

      /// <summary>
      /// Handler for the off-bus button notification. Removing the observer afterwards means a
      /// later post does not call StartWalk again. The door sound follows the brake sound by 1 s.
      /// </summary>
      public void OffBusButtonClicked()
      {
            UITween.ShowTween("DoorMove");
            MasterAudio.PlaySound("air_Brake");
            DOVirtual.DelayedCall(1f, () =>
            {
                  MasterAudio.PlaySound("Door_Open");
            });
            info.StartWalk(this);
            NotificationCenter.DefaultCenter.RemoveObserver(this, "OffBusButtonClicked");
      }

      public override void GetExData ()
      {
            base.GetExData();
            RegisterValue(haveBusStation, "haveBusStation");
            RegisterValue(peopleNumber, "peopleNumber");
      }

      void Update ()
      {
            // A hitCount above zero means something touches the area center; !succeed keeps the
            // pull-in and scheduling from going on after parking is done.
            if (isActive && parkAre.center.hitCount > 0 && !parkAre.succeed)
            {
                  if (isAnmiDoOnce)
                  {
                        isAnmiDoOnce = false;
                        //set car transform to start Pos ,then run tween start
                        CarTaskAnim();
                        print("一次");
                  }
                  // This is scheduled every frame the condition holds, so several calls can be
                  // pending. Each acts only if succeed is true by then, at the earliest 2 s later.
                  Invoke("parkSucceedOk", 2f);
            }
      }
      void parkSucceedOk()
      {
            if (parkAre.succeed && DoOnce)
            {
                  smoke.SetActive(false);
                  DoOnce = false;
                  ParkOK(parkAre.center.target.gameObject);
                  // Turning off the area and this component stops Update from scheduling further
                  // calls.
                  parkAre.gameObject.SetActive(false);
                  enabled = false;
                  print("run get off");
            }
      }
      public override void MissionComplete ()
      {
            // Undoes the canControl lock set in CarTaskAnim.
            userCar.GetComponent<RCCCarControllerV2>().canControl = true;
            UITween.HideTween("DoorMove");
            MasterAudio.PlaySound("BusDriverGoodBye");

            if(busStationPost!=null){
                  busStationPost.SetActive(true);
            }

            base.MissionComplete();
      }

      [ContextMenu("CarTaskAnim")]
      public void CarTaskAnim ()
      {
            print("carAnim is alreay run");
            //关车控制
            CrossPlatformInputManager.ClearInputData();
            // Player input and the car controller are both switched off so that the tween alone
            // moves the car; the velocity is replaced by a small value along world z.
            CarParkGameRule.single.CarControl = false;
            userCar.GetComponent<RCCCarControllerV2>().canControl = false;
            userCar.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0.2f);
            userCar.position = startPoint.position;

            CarParkGameRule.single.followCamera.ChangeCameraByName("LeftBus", true);

            userCar.DOMove(endPoint1.position, 1f)
                .SetEase(Ease.OutQuart)
                .OnComplete(() =>
                {
                  //past point dont stop
                  smoke.SetActive(true);
                  // Play is called only when the particles are not already playing, so a second
                  // run does not restart them.
                  if (smoke.GetComponent<ParticleSystem>().isPlaying == false)
                        smoke.GetComponent<ParticleSystem>().Play();

                  //伪正车
                  userCar.eulerAngles = startPoint.eulerAngles;
                });

            DOVirtual.DelayedCall(.5f, () =>
            {
                  userCar.DOLocalRotate(endPoint1.eulerAngles, 0.1f)
                  .SetEase(Ease.InQuart);
            });

            DOVirtual.DelayedCall(1.5f + brakeSoundDelay, () => { PlayBrakeSound(); });
      }

      /// <summary>
      /// An empty name skips the brake sound.
      /// </summary>
      public string brakeSoundName = "air_Brake";
      public void PlayBrakeSound ()
      {
            if (!string.IsNullOrEmpty(brakeSoundName))
            {
                  MasterAudio.PlaySound(brakeSoundName);
            }
      }
}
