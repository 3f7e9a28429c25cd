/*
 * Runs a bus stop that spawns waiting people. Start spawns waitPeopleCount random people at random
 * get-in spots, shows or hides the parents and arms the park area. As in the drop-off node, Update
 * plays a scripted pull-in on the first touch of the area center and schedules parkSucceedok,
 * which acts once the area succeeds. ParkOK then opens the doors directly in school bus mode or
 * waits for the on-bus UI button, and calls StartWalk on the parked target's BusRoadInfo.
 * MissionComplete restores control and replays the door sounds; in free mode it first shows a
 * reward and delays base completion by 2 s.
 */
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityStandardAssets.CrossPlatformInput;
using EventCenter;

public class GetOnBusNode : MissionNode
{
      [Header("获取用户主车")]
      Transform userCar;
      [Header("开始动画开始位置")]
      public Transform startPoint;
      [Header("汽车移动动画1结束位置")]
      public Transform endPoint1;

      public GameObject smoke;

      public ParkArea parkAre;

      private PeoplePrefabLoader peoplePrefabLoader;

      public PeoplePositions peoplePositions;

      private BusRoadInfo info;

      private int nowindex;

      public bool haveParents;

      public GameObject parents;

      public DancePeople[] teachers;

      public bool haveTeacher;

      public bool haveBusStation = true;

      public GameObject busStation;

      public GameObject busStationPost;
      bool isAnmiDoOnce = true;
      public override void MissionInit ()
      {
            userCar = CarParkGameRule.single.userCar.GetComponent<Transform>();
            base.MissionInit();
            parkAre.gameObject.SetActive(false);

            // All teachers start hidden. busStation is null-checked on both branches, so a stop
            // with no station object still initializes.
            for (int t = 0; t < teachers.Length; t++) {
                  teachers[t].gameObject.SetActive (false);
            }

            if (haveBusStation)
            {
                  if (busStation != null)
                  {
                        busStation.SetActive(true);
                  }
            }
            else if(busStation != null)
            {
                  busStation.SetActive(false);
            }
      }

      public override void MissionStart ()
      {
            CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
            // The loader must be fetched before CreatePeople, which draws prefabs from it.
            peoplePrefabLoader = BusContainer.GetSington().peoplePrefabLoader;

            base.MissionStart();
            CreatePeople();
            parkAre.gameObject.SetActive(true);
            if (haveParents)
            {
                  parents.SetActive(true);
            }
            else {
                  parents.SetActive(false);
            }
      }

      public int waitPeopleCount = 1;
      public List<DancePeople> getInList = new List<DancePeople>();

      /// <summary>
      /// Clears the list and then spawns one random prefab per waiting person; with waitPeopleCount
      /// 3 it makes three people, each placed on a spot picked by RandomGetInPosition, and with 0
      /// the list stays empty.
      /// </summary>
      public void CreatePeople ()
      {
            getInList.Clear();
            for (int t = 0; t < waitPeopleCount; t++)
            {
                  DancePeople people = GameObject.Instantiate(peoplePrefabLoader.RandomDancePeoplePrefab());

                  Transform tempGetInPosition = peoplePositions.RandomGetInPosition();
                  // The position goes through the person's GetGroundPosition, while the rotation
                  // is copied straight from the spot.
                  people.transform.position = people.GetGroundPosition(tempGetInPosition.position);
                  people.transform.rotation = tempGetInPosition.rotation;

                  getInList.Add(people);
            }
      }
      /// <summary>
      /// Called once from parkSucceedok with the object that touched the area center, which must
      /// carry a BusRoadInfo. Outside school bus mode it subscribes to OnBusButtonClicked and posts
      /// OnBusUIShow 1.5 s later; otherwise it hands back car control and opens the doors at once.
      /// </summary>
      public void ParkOK(GameObject obj)
      {
            print("open door");
            if (busStationPost != null)
            {
                  busStationPost.SetActive(false);
            }

            CarParkGameRule.single.ChangeGetOnBusCamera();

            info = obj.GetComponent<BusRoadInfo>();

            if (!ModeInfo.GetSington().IsInSchoolBusMode())
            {

                  NotificationCenter.DefaultCenter.AddObserver(this, "OnBusButtonClicked");

                  DOVirtual.DelayedCall(1.5f, () =>
                  {
                        NotificationCenter.DefaultCenter.PostNotification(this, "OnBusUIShow");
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
      /// Handler for the on-bus button notification. The observer is removed before StartWalk, so
      /// one button press leads to one walk.
      /// </summary>
      public void OnBusButtonClicked()
      {
            UITween.ShowTween("DoorMove");
            MasterAudio.PlaySound("air_Brake");
            DOVirtual.DelayedCall(1f, () =>
            {
                  MasterAudio.PlaySound("Door_Open");
            });
            NotificationCenter.DefaultCenter.RemoveObserver(this, "OnBusButtonClicked");
            info.StartWalk(this);
      }

      public override void GetExData ()
      {
            base.GetExData();
            RegisterValue(waitPeopleCount, "waitPeopleCount");
            RegisterValue(haveParents, "haveParents");
            RegisterValue(haveBusStation, "haveBusStation");
            RegisterValue(haveTeacher, "haveTeacher");
      }

      bool DoOnce = true;
      void Update ()
      {
            // Same gate as the drop-off node: touching the center, not yet succeeded. Several
            // parkSucceedok calls can be pending, so DoOnce below makes ParkOK run once.
            if (isActive && parkAre.center.hitCount > 0 && !parkAre.succeed)
            {
                if (isAnmiDoOnce)
                {
                    isAnmiDoOnce = false;
                    //set car transform to start Pos ,then run tween start
                    CarTaskAnim();
                    print("一次");
                }
                Invoke("parkSucceedok", 2f);
            }
      }

      private void parkSucceedok()
      {
            if (parkAre.succeed && DoOnce)
            {
                smoke.SetActive(false);
                DoOnce = false;
                print("DoOnce");
                ParkOK(parkAre.center.target.gameObject);
                // Turning off the area and this component ends the polling in Update.
                parkAre.gameObject.SetActive(false);
                enabled = false;
            }
      }

      /// <summary>
      /// Returns car control and plays the door sounds again, with the door sound 1 s after the
      /// brake. In free mode the reward appears first and base completion waits 2 s; in other modes
      /// base completion runs immediately.
      /// </summary>
      public override void MissionComplete ()
      {
            userCar.GetComponent<RCCCarControllerV2>().canControl = true;
            UITween.HideTween("DoorMove");

            MasterAudio.PlaySound("air_Brake");
            DOVirtual.DelayedCall(1f, () =>
            {
                  MasterAudio.PlaySound("Door_Open");
            });

            if (busStationPost != null)
            {
                  busStationPost.SetActive(true);
            }
            if (ModeInfo.GetSington().IsInFreeMode())
            {
                  CarParkGameRule.single.uiCtrl.ShowReward(CarParkGameRule.single.freeModeMissionReward);
                  DOVirtual.DelayedCall(2f,()=>{
                        base.MissionComplete();
                  });
            }
            else {
                  base.MissionComplete();
            }
      }

      [ContextMenu("CarAnim")]
      public void CarTaskAnim ()
      {
            print("carAnim is alreay run");
            //关车控制
            CrossPlatformInputManager.ClearInputData();
            CarParkGameRule.single.CarControl = false;
            userCar.GetComponent<RCCCarControllerV2>().canControl = false;
            // Input and the car controller are off so that only the tween moves the car.
            userCar.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0.2f);

            userCar.position = startPoint.position;
            CarParkGameRule.single.followCamera.ChangeCameraByName("LeftBus", true);
            userCar.DOMove(endPoint1.position, 1f)
                .SetEase(Ease.OutQuart)
                .OnComplete(() =>
                {
                  //past point dont stop
                        smoke.SetActive(true);
                  // Play only when not already playing, so the particles are not restarted.
                  if (smoke.GetComponent<ParticleSystem>().isPlaying == false)
                        smoke.GetComponent<ParticleSystem>().Play();

                  //伪正车
                  userCar.eulerAngles = startPoint.eulerAngles;
            });

            DOVirtual.DelayedCall(.5f, () =>
            {
                  userCar.DOLocalRotate(endPoint1.eulerAngles, 0.3f)
                  .SetEase(Ease.InQuart);
            });

            DOVirtual.DelayedCall(1.5f + brakeSoundDelay, () => { PlayBrakeSound(); });
      }

      public string brakeSoundName = "brakeSoundName";
      /// <summary>
      /// With this default the brake sound plays 3 s after CarTaskAnim starts (1.5 + 1.5).
      /// </summary>
      public float brakeSoundDelay = 1.5f;
      public void PlayBrakeSound ()
      {
            if (!string.IsNullOrEmpty(brakeSoundName))
            {
                  MasterAudio.PlaySound(brakeSoundName);
            }
      }
}
