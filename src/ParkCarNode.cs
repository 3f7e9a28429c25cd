/*
 * Runs a parking stop. Init picks the load-bar prefab for the park area from the service flags and
 * passes keepTime as the area's completion time; start shows the area and registers this node as a
 * main or other target. On the first touch of the area center, a short scripted move takes over
 * the car. Once the area reports success, Update completes the node, which returns control,
 * unregisters the target and hides the area. isOther also colors the area's minimap point red.
 */
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using EventCenter;

public class ParkCarNode : MissionNode
{
      [Header("获取用户主车")]
      Transform userCar;
      [Header("开始动画开始位置")]
      public Transform startPoint;
      [Header("汽车移动动画1结束位置")]
      public Transform endPoint1;
      [Header("汽车移动动画2结束位置")]
      public Transform endPoint2;

      public ParkArea parckAre;

      public string parkInfoBar;
      public bool eat;
      public bool package;
      public bool gas;
      public bool rest;
      public bool police;
      public bool hosiptal;
      public bool isOther;
      [Header("执行停靠的总时间")]
      public float keepTime = 1f;
      bool isAnmiDoOnce = true;

      private void Awake ()
      {
            if (isOther)
            {
                  parckAre.GetComponent<MiniMapPoint>().uiColor = Color.red;
            }
      }
      public override void GetExData ()
      {
            base.GetExData();
            RegisterValue(parkInfoBar, "parkInfoBar");
            RegisterValue(eat, "eat");
            RegisterValue(package, "package");
            RegisterValue(gas, "gas");
            RegisterValue(rest, "rest");
            RegisterValue(police, "police");
            RegisterValue(hosiptal, "hosiptal");
            // isOther is not registered here, so it keeps its scene value.
            RegisterValue(keepTime, "keepTime");
      }

      public override void MissionInit ()
      {
            base.MissionInit();
            parckAre.gameObject.SetActive(false);
            userCar = CarParkGameRule.single.userCar.GetComponent<Transform>();

            // The flags are checked in order and each one overwrites parkinfo, so the last true
            // flag wins: with eat and gas both set the area gets GasInfo. With no flag set,
            // parkinfo keeps its existing value.
            if (eat)
            {
                  parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/EatInfo");
            }
            if (package)
            {
                  parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/PackageInfo");
            }
            if (gas)
            {
                  parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/GasInfo");
            }
            if (rest)
            {
                  parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/RestInfo");
            }
            if (police)
            {
                  parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/PoliceInfo");
            }
            if (hosiptal)
            {
                  parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/HospitalInfo");
            }
            // keepTime becomes the area's completeTime, the total docking time named in the
            // header.
            parckAre.completeTime = keepTime;
      }

      public override void MissionStart ()
      {
            base.MissionStart();
            parckAre.gameObject.SetActive(true);
            // The list chosen here must match the one MissionComplete removes from, which is why
            // both read isOther.
            if (isOther)
            {
                  CarParkGameRule.single.ingameMission.othertarget.Add(transform);
            }
            else {
                  CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
            }
      }

      void Update ()
      {
            if (isActive)
            {
                  // isAnmiDoOnce makes the scripted move start only on the first frame the center
                  // is touched.
                  if (parckAre.center.hitCount > 0 && !parckAre.succeed && isAnmiDoOnce)
                  {
                        isAnmiDoOnce = false;
                        //set car transform to start Pos ,then run tween start
                        CarTaskAnim();
                        print("一次");
                  }
                  // Success is polled every frame while the node is active, and completion is
                  // started from here.
                  if (parckAre.succeed)
                  {
                        MissionComplete();
                        print("task complete");
                  }
            }
      }

      public override void MissionComplete ()
      {
            // Undoes the canControl lock from CarTaskAnim and removes the transform from the same
            // list MissionStart added it to.
            userCar.GetComponent<RCCCarControllerV2>().canControl = true;
            if (isOther)
            {
                  CarParkGameRule.single.ingameMission.othertarget.Remove(transform);
            }
            else {
                  CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
            }
            parckAre.gameObject.SetActive(false);
            base.MissionComplete();
      }

      [ContextMenu("CarTaskAnim")]
      public void CarTaskAnim ()
      {
            print("carAnim is alreay run");
            //关车控制
            userCar.GetComponent<RCCCarControllerV2>().canControl = false;
            // Zeroing the velocity keeps leftover motion from fighting the tween.
            userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
            userCar.position = startPoint.position;
            userCar.eulerAngles = startPoint.eulerAngles;
            userCar.DOMove(endPoint1.position, 0.5f)
                .SetEase(Ease.OutQuad)
                .OnComplete(()=>{
                  userCar.DOMove(endPoint2.position, 0.2f)
                      .SetEase(Ease.Linear);
                });

            DOVirtual.DelayedCall(0.3f, ()=>{
               userCar.DOLocalRotate(endPoint1.eulerAngles, 0.2f)
               .OnComplete(()=>{
               CarParkGameRule.single.followCamera.ChangeCameraByName("FrontEndBus", true);
               });
            });
      }
}
