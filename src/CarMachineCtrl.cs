/*
 * Adds lights, sounds, gauges and mission statistics on top of RCCCarControllerV2. Start reuses or
 * instantiates the TruckUi control panel, wires its buttons to the handlers here, and creates the
 * flasher and brake audio sources. Each Update reads input and controller state to set the reverse
 * and brake lights, dashboard needles, speed text and steering wheel rotation. It also adds to
 * counters on CarParkGameRule.single.ingameMission and matches renderer visibility to the camera
 * view. Button handlers cycle the lights, toggle wipers with looping DOTween tweens, and blink the
 * turn signals through InvokeRepeating; backFlashType and swperOn are shared between handlers and
 * Update.
 */
using UnityEngine;
using CnControls;
using UnityEngine.UI;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using System;

/// <summary>
/// 小车框架上的逻辑控制
/// </summary>
public class CarMachineCtrl : MonoBehaviour
{
    /// <summary>
    /// 驾驶舱UI中的操控逻辑
    /// </summary>
    public CarControlUI carControlUi;


    #region Attribute

    [Header("驾驶室:")]
    public bool currentInDrivingCapViewFlag = false;//判断是否在驾驶舱视角内部的变量

    [Header("外部设备:")]
    public GameObject leftBackLight;//左边方向灯

    public GameObject rightBackLight;//右边方向灯

    public GameObject backRunLight;

    public GameObject breakLight;

    public Transform swperRight;//右边雨刮器

    public ParticleSystem engineSmoke;//喇叭烟雾

    /// <summary>
    /// Each entry receives the same tweens as swperRight in OnSwper, using the right-wiper
    /// rotations.
    /// </summary>
    public Transform[] additionSwperRightList;//右边雨刮器的副本

    public Transform swperLeft;//左边雨刮器

    public Transform[] additionSwperLeftList;//左边雨刮器的副本

    public GameObject nearLight;//近光灯

    public GameObject farLight;//远光灯

    public Image leftFlashUiLight;//界面上左边的方向灯

    public Image rightFlashUiLight;//界面上右边的方向灯

    public Image nearUiLight;//界面上近光灯

    public Image farUiLight;//界面上远光灯

    public Image noLightUi;//界面上无光灯

    public Text dirText;//方向标志

    public Text speedText;//界面上的公里数

    public Transform steeringWheel;//方向盘

    /// <summary>
    /// Set each frame to input axis times steeringWheelMaxRotationValue; for example, axis 0.5 with
    /// the default 540 gives 270.
    /// </summary>
    public float targetAngle = 0;//方向盘的目标角度

    public float steeringWheelCurrentSpeed;//当前方向盘转动速度

    /// <summary>
    /// The wheel's current angle normalised back to input range (nowWheelAngle / max), compared
    /// with the live axis in Tilt mode.
    /// </summary>
    public float steeringPreInput;//方向盘对应目标角度实际输入值

    public Transform insideSpeedArrow;//车内公里数

    public Transform insideRpmArrow;//车内每分钟转速

    public Transform insideWaterArrow;//车内水温

    public CarInsideRadio radioui;//车内收音机

    [Header("声音:")]
    public AudioClip flashSoundClip;//开关闪灯音效

    public AudioClip breakSoundClip;//刹车音效

    /// <summary>
    /// StartBackFreash compares a new request with this value, so pressing the active mode's button
    /// again sets it back to 0. Update uses it for the flasher volume and mission timers.
    /// </summary>
    int backFlashType = 0;//闪灯类型标志符 0不闪 1左闪 2.右闪 3.双闪
    /// <summary>
    /// Blink phase, flipped by every BackFreash call and reset to off whenever the mode changes.
    /// </summary>
    bool backLightIsOn = false;//灯是否亮着
    bool swperOn = false;//雨刮器是否开启
    /// <summary>
    /// Advanced by OnCarLight in the cycle 0, 1, 2, 0.
    /// </summary>
    int carLightState = 0;//车灯状态 0.关 1.开近光灯 2.开远光灯
    TruckUi ui;//大车界面

    /// <summary>
    /// Armed once local forward speed exceeds 2 and cleared when the brake sound plays, so holding
    /// the brake gives one sound per stop instead of one per frame.
    /// </summary>
    bool canBreak;
    /// <summary>
    /// In ToggleRenderers, x goes to chassisHorizontalLean and y to chassisVerticalLean, picking
    /// this pair in cockpit view and the next pair otherwise.
    /// </summary>
    public Vector2 chassisDrivingViewLeanSensitivity = new Vector2(4f, 4f);//驾驶室的车体倾斜灵敏度
    public Vector2 chassisVehicleViewLeanSensitivity = new Vector2(4f, 1f);//车辆视角的车体倾斜灵敏度

    /// <summary>
    /// 驾驶视角下需要隐藏的renderer
    /// </summary>
    public List<Renderer> drivingCapViewRendererList = new List<Renderer>();

    /// <summary>
    /// 驾驶视角下需要隐藏的GameObject
    /// </summary>
    public List<GameObject> drivingCapViewObjectList = new List<GameObject>();

    /// <summary>
    /// 车辆视角下需要隐藏的renderer
    /// </summary>
    public List<Renderer> vehicleViewRendererList = new List<Renderer>();

    /// <summary>
    /// 车辆视角下需要隐藏的GameObject
    /// </summary>
    public List<GameObject> vehicleViewObjectList = new List<GameObject>();

    /// <summary>
    /// Update switches this source's volume between 1 and 0 depending on whether any flasher mode
    /// is on; StartBackFreash restarts it when a new mode begins.
    /// </summary>
    AudioSource flashAudio;
    AudioSource breakAudio;

    public float swperTweenDuration = 0.5f;//动画时间
    /// <summary>
    /// OnSwper loops each wiper back and forth between its current rotation and the TargetRotation
    /// value, and tweens it to the EndRotation value when switched off.
    /// </summary>
    public Vector3 swperRightTargetRotation = new Vector3(0, 0, -84);//右雨刮器结束角度
    public Vector3 swperRightEndRotation = new Vector3(0, 0, 0);//右雨刮器开始角度
    public Vector3 swperLeftTargetRotation = new Vector3(0, 0, -84);//左雨刮器结束角度
    public Vector3 swperLeftEndRotation = new Vector3(0, 0, 0);//左雨刮器开始角度

    [Header("内部设备:")]
    public Color flashUiLightOnColor = Color.yellow;//方向灯开时的颜色
    public Color flashUiLightOffColor = Color.white;//方向灯关时的颜色
    /// <summary>
    /// Alpha 0 hides a dashboard icon while leaving its Image enabled.
    /// </summary>
    public Color colorHide = new Color(1, 1, 1, 0);//完成透明的图片
    public Color nearUiLightColor = Color.green;//界面上近光灯开启颜色
    public Color farUiLightColor = Color.blue;//界面上远光灯开启颜色
    public Color noLightUiColor = Color.white;//界面上无灯时的颜色
    /// <summary>
    /// Degrees per second fed to Mathf.MoveTowards; 540 means full input turns the wheel one and a
    /// half turns.
    /// </summary>
    public float steeringWheelRotationSpeed = 360;//方向盘旋转速度
    public float steeringWheelMaxRotationValue = 540;//方向盘转动到最大值时的角度


    #endregion

    #region UnityMethod

    /// <summary>
    /// 初始化状态
    /// </summary>
    void Start()
    {
        //默认方向灯关闭
        leftBackLight.SetActive(false);
        // Starting state matches backFlashType 0 and carLightState 0: no signals, no reverse or
        // brake light, and only the no-light icon visible.
        rightBackLight.SetActive(false);

        backRunLight.SetActive(false);
        breakLight.SetActive(false);

        nearUiLight.color = colorHide;
        farUiLight.color = colorHide;
        noLightUi.color = noLightUiColor;

        // Reuses the panel owned by the game rule when one exists, otherwise loads the
        // MobileCarControl prefab from Resources, which must carry a TruckUi component.
        if (CarParkGameRule.single.truckUI != null)
        {
            ui = CarParkGameRule.single.truckUI;
        }
        else
        {
            //实例化车体操控界面
            ui = ((GameObject)Instantiate(Resources.Load("MobileCarControl"))).GetComponent<TruckUi>();
        }

        // carControlUi and ctrlui both read the same CarControlUI on the panel; Update uses
        // nowType from the first for steering and nowId from the second for timers.
        carControlUi = ui.gameObject.GetComponent<CarControlUI>();

        //添加小车按钮事件
        ui.twoFlashButton.GetComponent<Button>().onClick.AddListener(TwoFlash);
        ui.leftFlashButton.GetComponent<Button>().onClick.AddListener(LeftFlash);
        ui.rightFlashButton.GetComponent<Button>().onClick.AddListener(RightFlash);
        ui.wiperButton.GetComponent<Button>().onClick.AddListener(OnSwper);
        ui.carLightButton.GetComponent<Button>().onClick.AddListener(OnCarLight);
        ui.trumpetButton.onClick.AddListener(OnTrumpet);
        ui.engineButton.GetComponent<Button>().onClick.AddListener(OnEngineStart);
        ui.audioButton.GetComponent<Button>().onClick.AddListener(OnNextAudio);

        ctrlui = ui.GetComponent<CarControlUI>();

        // Muted right after creation so the flasher sound is silent until a flasher mode turns the
        // volume up.
        flashAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "flashSound", 20, 100, 0, flashSoundClip, true, true, false);
        flashAudio.volume = 0;

        breakAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "breakSound", 20, 100, 1, breakSoundClip, false, false, false);

        // Cached here; ToggleRenderers checks the controller for null because its context-menu
        // entry can run before Start has assigned it.
        rCCCarControllerV2 = GetComponent<RCCCarControllerV2>();
        rigidBody = GetComponent<Rigidbody>();

        // Runs half a second later through DOTween, passing step 0, while the audio button passes
        // step 1.
        DOVirtual.DelayedCall(0.5f, delegate { OnNextAudio(0); });

        ToggleRenderers();

        Debug.Log("swperLeft" + swperLeft.localEulerAngles);
        Debug.Log("swperLeft" + swperLeft.eulerAngles);

    }

    RCCCarControllerV2 rCCCarControllerV2;
    Rigidbody rigidBody;

    /// <summary>
    /// Parameterless overload so it fits Button.onClick, which needs a no-argument listener.
    /// </summary>
    void OnNextAudio()
    {
        OnNextAudio(1);
    }

    void OnNextAudio(int step)
    {
        string result = CarParkGameRule.single.PlayNextMuisc(step);
        Debug.Log("Play Next Music :<--" + result + "-->");
        // An empty track name is treated as no music: the button returns to normal, the title
        // hides and the bars stop; otherwise the title shows in upper case and the bars animate.
        if (result == string.Empty)
        {
            ui.audioButton.ChangeToNormal();
            ui.audioMusicText.gameObject.SetActive(false);
            radioui.StopPlay();
        }
        else
        {
            ui.audioButton.ChangeToSelect();
            ui.audioMusicText.gameObject.SetActive(true);
            ui.audioMusicText.text = result.ToUpper();
            radioui.StartPlay();
        }
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// 车控操作
    /// </summary>
    void Update()
    {
        //倒挡时，显示倒车灯
        if (ui.carRunDir.AxisMultiplier == 1)
        {
            // Only an axis multiplier of exactly 1 counts as drive; any other value shows reverse
            // with the reversing light on.
            backRunLight.SetActive(false);
            ui.dirText.text = "D";
            dirText.text = "D";
        }
        else
        {
            backRunLight.SetActive(true);
            ui.dirText.text = "R";
            dirText.text = "R";
        }

        if (CnInputManager.GetAxis("Jump") == 1)
        {
            // The brake light needs the Jump axis at exactly 1, while the brake sound below needs
            // only more than 0.5.
            breakLight.SetActive(true);
        }
        else
        {
            breakLight.SetActive(false);
        }

        //点火开关
        bool running = GetComponent<RCCCarControllerV2>().engineRunning;
        if (running) ui.engineButton.ChangeToSelect();
        else ui.engineButton.ChangeToNormal();


        //闪灯声音音量
        if (backFlashType != 0) flashAudio.volume = 1;
        else flashAudio.volume = 0;

        //刹车声音音效

        if (CnInputManager.GetAxis("Jump") > 0.5f && !breakAudio.isPlaying)
        {
            // The brake sound plays once the car has nearly stopped (local forward speed under 1)
            // while braking, if re-armed and not already playing.
            Vector3 localVel = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
            if (Mathf.Abs(localVel.z) < 1 && canBreak)
            {
                canBreak = false;
                breakAudio.Play();
            }
        }

        // Re-arms only above 2, so speed wobbling around 1 cannot retrigger the sound.
        Vector3 localVel2 = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
        if (Mathf.Abs(localVel2.z) > 2)
        {
            canBreak = true;
        }

        //更新仪表盘指针
        if (GetComponent<RCCCarControllerV2>().speed < 10)
        {
            // RotateTowards with Time.deltaTime as the step moves the water needle at one degree
            // per second, toward 0 below speed 10 and toward -40 above it.
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
            insideWaterArrow.localRotation = Quaternion.RotateTowards(insideWaterArrow.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
        }
        else
        {
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, -40), Time.deltaTime);
            insideWaterArrow.localRotation = Quaternion.RotateTowards(insideWaterArrow.localRotation, Quaternion.Euler(0, 0, -40), Time.deltaTime);
        }
        // Panel needle angles: RPM 3000 gives 180 + 60 = 240 degrees; speed 40 shows 60 and gives
        // -82.5 degrees.
        ui.rpmArrow.localEulerAngles = new Vector3(0, 0, 180 - GetComponent<RCCCarControllerV2>().engineRPM * -0.02f);
        ui.speedArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().speed * 1.5f * -1.375f);

        // Cockpit needles use their own scales: RPM 3000 gives -83.25 degrees, speed 40 gives
        // about -70.7 degrees.
        insideRpmArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().engineRPM * -0.02775f);
        insideSpeedArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().speed * 1.5f * -1.17857f);
        // Shown speed is controller speed times 1.5, truncated by the int cast; 33.5 becomes
        // 50.25, shown as 50.
        ui.speedText.text = ((int)(GetComponent<RCCCarControllerV2>().speed * 1.5f)) + string.Empty;
        speedText.text = ((int)(GetComponent<RCCCarControllerV2>().speed * 1.5f)) + "km/h";

        //方向盘状态，仅在角度控制下，需要当转向与实际情况角度相差太大时，降低转动速度
        float axis = CnInputManager.GetAxis("Horizontal");
        // Only Tilt mode slows the wheel, to 10% speed when its normalised angle is within 0.1 of
        // the input. Example: axis 0.5 and wheel at 260 give 0.481, a gap of 0.019, so the wheel
        // moves at 36 degrees per second instead of 360.
        targetAngle = axis * steeringWheelMaxRotationValue;
        steeringPreInput = nowWheelAngle / steeringWheelMaxRotationValue;
        if (carControlUi.nowType != CtrlChoose.CtrlType.Tilt)
        {
            steeringWheelCurrentSpeed = steeringWheelRotationSpeed;
        }
        else
        {
            if (Mathf.Abs(steeringPreInput - axis) < 0.1f)
            {
                steeringWheelCurrentSpeed = steeringWheelRotationSpeed * 0.1f;
            }
            else
            {
                steeringWheelCurrentSpeed = steeringWheelRotationSpeed;
            }
        }
        // MoveTowards never overshoots the target; the wheel turns about its local Y axis while
        // keeping its X and Z.
        nowWheelAngle = Mathf.MoveTowards(nowWheelAngle, targetAngle, steeringWheelCurrentSpeed * Time.deltaTime);
        steeringWheel.localEulerAngles = new Vector3(steeringWheel.localEulerAngles.x, nowWheelAngle, steeringWheel.localEulerAngles.z);

        // At most one flasher timer grows per frame, since backFlashType holds a single mode.
        if (backFlashType == 1)//左灯开时的数据
        {
            CarParkGameRule.single.ingameMission.openLeftFlashTime += Time.deltaTime;
        }
        if (backFlashType == 2)//右灯开时的数据
        {
            CarParkGameRule.single.ingameMission.openRightFlashTime += Time.deltaTime;
        }
        if (backFlashType == 3)//双闪打开时的数据
        {
            CarParkGameRule.single.ingameMission.doubleFlashKeepTime += Time.deltaTime;
        }
        if (swperOn)//雨刮器打开时的数据
        {
            CarParkGameRule.single.ingameMission.swperKeepTime += Time.deltaTime;
        }
        // Counts time spent within 1 unit of the controller's maxspeed.
        if (rCCCarControllerV2.speed > rCCCarControllerV2.maxspeed - 1)//最大速度时的数据
        {
            CarParkGameRule.single.ingameMission.maxSpeedKeepTime += Time.deltaTime;
        }

        //持续移动距离累加
        Vector3 dirction = rigidBody.velocity;
        //去掉移动信息中的 Y轴数据，防止因为地形问题，而产生的Y轴移动距离记录
        dirction.y = 0;
        // Horizontal speed times frame time is this frame's distance; 10 at a 0.02 s frame adds
        // 0.2.
        CarParkGameRule.single.ingameMission.totalRunDistance += dirction.magnitude * Time.deltaTime;

        CarParkGameRule.single.ingameMission.nowCarspeed = rCCCarControllerV2.speed;


        //右侧按钮时间累加
        if (ctrlui.nowId == 0)//箭头控制
        {
            // Control-mode timers are keyed on nowId 0, 1 and 2, the indices
            // CarControlUI.ChangeCtrl stores.
            CarParkGameRule.single.ingameMission.arrowCtrlKeeptime += Time.deltaTime;
        }
        if (ctrlui.nowId == 1)
        {
            CarParkGameRule.single.ingameMission.wheelCtrlKeepTime += Time.deltaTime;
        }
        if (ctrlui.nowId == 2)
        {
            CarParkGameRule.single.ingameMission.gravityCtrlKeepTime += Time.deltaTime;
        }

        CheckDrivingCapViewState();
    }

    #endregion

    #region 摄像机视角改变

    public void CheckDrivingCapViewState()
    {
        // Reading the view flag every frame keeps lean and visibility right after any camera
        // switch.
        currentInDrivingCapViewFlag = CarParkGameRule.single.IsInFirstView;

        ToggleRenderers();
    }

    [ContextMenu("ToggleRenderers")]
    void ToggleRenderers()
    {
        if (rCCCarControllerV2 != null)
        {
            // With the defaults, both lean axes are 4 in cockpit view; outside, horizontal stays 4
            // and vertical drops to 1.
            Vector2 axis = currentInDrivingCapViewFlag ? chassisDrivingViewLeanSensitivity : chassisVehicleViewLeanSensitivity;
            rCCCarControllerV2.chassisHorizontalLean = axis.x;
            rCCCarControllerV2.chassisVerticalLean = axis.y;
        }

        // Cockpit lists are enabled exactly when the flag is true and vehicle lists exactly when
        // it is false, so each set shows in only one view.
        ToggleDrivingCapRenderer();
        ToggleVehicleRenderer();
    }

    /// <summary>
    /// 切换驾驶室视角中物体的显隐
    /// </summary>
    [ContextMenu("ToggleDrivingCapRenderer")]
    public void ToggleDrivingCapRenderer()
    {
        ToggleRenderer(drivingCapViewRendererList, currentInDrivingCapViewFlag);
        ToggleGameObject(drivingCapViewObjectList, currentInDrivingCapViewFlag);
    }

    /// <summary>
    /// 切换车辆视角中物体的显隐
    /// </summary>
    [ContextMenu("ToggleVehicleRenderer")]
    public void ToggleVehicleRenderer()
    {
        ToggleRenderer(vehicleViewRendererList, !currentInDrivingCapViewFlag);
        ToggleGameObject(vehicleViewObjectList, !currentInDrivingCapViewFlag);
    }

    /// <summary>
    /// 设置对应的Renderer的显隐
    /// </summary>
    /// <param name="rendererList">需要显隐的renderer列表</param>
    /// <param name="flag">是否显示</param>
    public void ToggleRenderer(List<Renderer> rendererList, bool flag)
    {
        for (int i = 0; i < rendererList.Count; i++)
        {
            // Null entries are skipped, and a renderer is written only when its state differs,
            // since this runs every frame.
            if (rendererList[i] != null && rendererList[i].enabled != flag)
            {
                rendererList[i].enabled = flag;
            }
        }
    }

    /// <summary>
    /// 设置GameObject对应的物体的显隐
    /// </summary>
    public void ToggleGameObject(List<GameObject> ObjectList, bool flag)
    {
        for (int i = 0; i < ObjectList.Count; i++)
        {
            // Compares activeSelf, the object's own flag, and skips nulls the same way.
            if (ObjectList[i] != null && ObjectList[i].activeSelf != flag)
            {
                ObjectList[i].SetActive(flag);
            }
        }
    }

    #endregion

    #region UI按钮响应方法

    private void OnEngineStart()
    {
        // Only toggles the engine; the engine button's look follows engineRunning in Update.
        GetComponent<RCCCarControllerV2>().KillOrStartEngine();
    }

    /// <summary>
    /// Plays the MasterAudio sound group TruckSiren at volume 1.
    /// </summary>
    private void OnTrumpet()
    {
        //喇叭音效播放
        MasterAudio.PlaySound("TruckSiren", 1, null, 0, null, false, false);
    }

    /// <summary>
    /// 灯光控制
    /// </summary>
    private void OnCarLight()
    {
        // Cycles 0 to 1 to 2 and back to 0, setting the main light button and every mirrored
        // button to the same state index.
        carLightState++;
        if (carLightState > 2) carLightState = 0;

        ui.carLightButton.ChangeTo(carLightState);
        TwoStateButton.ChangeTo(ui.additionCarLightButton, carLightState);

        // Each state lights at most one of near and far beams and shows only the matching
        // dashboard icon, hiding the rest with colorHide.
        if (carLightState == 0)
        {
            nearLight.SetActive(false);
            farLight.SetActive(false);
            nearUiLight.color = colorHide;
            farUiLight.color = colorHide;
            noLightUi.color = noLightUiColor;
        }
        if (carLightState == 1)
        {
            nearLight.SetActive(true);
            farLight.SetActive(false);
            nearUiLight.color = nearUiLightColor;
            farUiLight.color = colorHide;
            noLightUi.color = colorHide;
        }
        if (carLightState == 2)
        {
            nearLight.SetActive(false);
            farLight.SetActive(true);
            nearUiLight.color = colorHide;
            noLightUi.color = colorHide;
            farUiLight.color = farUiLightColor;
        }
    }

    private void OnSwper()
    {
        // Switching off kills the endless yoyo tweens first, so they do not keep rotating the
        // wipers while the return tween to the rest rotation runs.
        if (swperOn)
        {
            swperOn = false;
            ui.wiperButton.ChangeToNormal();
            TwoStateButton.ChangeToNormal(ui.additionWiperButton);
            swperRight.DOKill();
            swperLeft.DOKill();
            swperRight.DOLocalRotate(swperRightEndRotation, swperTweenDuration);
            swperLeft.DOLocalRotate(swperLeftEndRotation, swperTweenDuration);

            Debug.Log("swperLeft" + swperLeft.localEulerAngles);


            for (int i = 0; i < additionSwperRightList.Length; i++)
            {
                additionSwperRightList[i].DOKill();
                additionSwperRightList[i].DOLocalRotate(swperRightEndRotation, swperTweenDuration);
            }

            for (int i = 0; i < additionSwperLeftList.Length; i++)
            {
                additionSwperLeftList[i].DOKill();
                additionSwperLeftList[i].DOLocalRotate(swperLeftEndRotation, swperTweenDuration);
            }
        }
        else
        {
            // Switching on starts infinite linear yoyo loops, each sweep lasting
            // swperTweenDuration seconds, on both wipers and every copy.
            swperOn = true;
            ui.wiperButton.ChangeToSelect();
            TwoStateButton.ChangeToSelect(ui.additionWiperButton);
            swperRight.DOLocalRotate(swperRightTargetRotation, swperTweenDuration).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            swperLeft.DOLocalRotate(swperLeftTargetRotation, swperTweenDuration).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);

            Debug.Log("swperLeft" + swperLeft.localEulerAngles);

            for (int i = 0; i < additionSwperRightList.Length; i++)
            {
                additionSwperRightList[i].DOLocalRotate(swperRightTargetRotation, swperTweenDuration).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            }

            for (int i = 0; i < additionSwperLeftList.Length; i++)
            {
                additionSwperLeftList[i].DOLocalRotate(swperLeftTargetRotation, swperTweenDuration).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            }
        }
    }

    #endregion

    #region 闪灯控制

    /// <summary>
    /// Button entry points map left, right and hazard to types 1, 2 and 3.
    /// </summary>
    public void LeftFlash()
    {
        StartBackFreash(1);
    }

    public void RightFlash()
    {
        StartBackFreash(2);
    }

    public void TwoFlash()
    {
        StartBackFreash(3);
    }

    /// <summary>
    /// 闪灯开启
    /// </summary>
    /// <param name="type">type 1左转灯 2右转灯 3双闪灯</param>
    public void StartBackFreash(int type)
    {
        // Every call first resets to a clean off state: lamps dark, phase off, repeating blink
        // cancelled, all flasher buttons normal and both dashboard arrows off.
        leftBackLight.SetActive(false);
        rightBackLight.SetActive(false);
        backLightIsOn = false;

        CancelInvoke("BackFreash");

        ui.leftFlashButton.ChangeToNormal();
        TwoStateButton.ChangeToNormal(ui.additionLeftFlashButton);
        ui.rightFlashButton.ChangeToNormal();
        TwoStateButton.ChangeToNormal(ui.additionRightFlashButton);
        ui.twoFlashButton.ChangeToNormal();
        TwoStateButton.ChangeToNormal(ui.additionTwoFlashButton);

        rightFlashUiLight.color = flashUiLightOffColor;
        leftFlashUiLight.color = flashUiLightOffColor;

        // Pressing the active mode again leaves everything off; pressing another mode switches
        // straight to it, for example left then right gives type 2.
        if (type == backFlashType)
        {
            backFlashType = 0;
        }
        else
        {
            flashAudio.Stop();
            flashAudio.Play();
            backFlashType = type;
            // First blink after 0.01 s, then a toggle every 0.496 s, so a full on-off cycle takes
            // about 0.992 s.
            InvokeRepeating("BackFreash", 0.01f, 0.496f);
        }
    }

    /// <summary>
    /// Flips the lamps, dashboard arrows and buttons for the active mode in step. Hazard mode also
    /// pulses the extra left and right button lists, but not the main left and right buttons.
    /// </summary>
    private void BackFreash()
    {
        if (backLightIsOn)
        {
            if (backFlashType == 1 || backFlashType == 3)
            {
                leftBackLight.SetActive(false);
                leftFlashUiLight.color = flashUiLightOffColor;
            }
            if (backFlashType == 2 || backFlashType == 3)
            {
                rightBackLight.SetActive(false);
                rightFlashUiLight.color = flashUiLightOffColor;
            }
            if (backFlashType == 1)
            {
                ui.leftFlashButton.ChangeToNormal();
                TwoStateButton.ChangeToNormal(ui.additionLeftFlashButton);
            }
            if (backFlashType == 2)
            {
                ui.rightFlashButton.ChangeToNormal();
                TwoStateButton.ChangeToNormal(ui.additionRightFlashButton);
            }
            if (backFlashType == 3)
            {
                ui.twoFlashButton.ChangeToNormal();
                TwoStateButton.ChangeToNormal(ui.additionTwoFlashButton);
                TwoStateButton.ChangeToNormal(ui.additionRightFlashButton);
                TwoStateButton.ChangeToNormal(ui.additionLeftFlashButton);
            }
            backLightIsOn = false;
        }
        else
        {
            if (backFlashType == 1 || backFlashType == 3)
            {
                leftBackLight.SetActive(true);
                leftFlashUiLight.color = flashUiLightOnColor;
            }
            if (backFlashType == 2 || backFlashType == 3)
            {
                rightBackLight.SetActive(true);
                rightFlashUiLight.color = flashUiLightOnColor;
            }
            if (backFlashType == 1)
            {
                ui.leftFlashButton.ChangeToSelect();
                TwoStateButton.ChangeToSelect(ui.additionLeftFlashButton);
            }
            if (backFlashType == 2)
            {
                ui.rightFlashButton.ChangeToSelect();
                TwoStateButton.ChangeToSelect(ui.additionRightFlashButton);
            }
            if (backFlashType == 3)
            {
                ui.twoFlashButton.ChangeToSelect();
                TwoStateButton.ChangeToSelect(ui.additionTwoFlashButton);
                TwoStateButton.ChangeToSelect(ui.additionRightFlashButton);
                TwoStateButton.ChangeToSelect(ui.additionLeftFlashButton);
            }
            backLightIsOn = true;
        }
    }

    #endregion


    //车辆碰撞数据记录
    private void OnCollisionEnter(Collision collision)
    {
        // Ignores collisions with no contact points or with relative speed below 15.
        if (collision.contacts.Length < 1) return;
        if (collision.relativeVelocity.magnitude < 15) return;

        // A hard hit shakes the follow camera, plays the bus-road hit feedback if that object
        // exists, and counts a hit; a collider on the NpcCar layer also counts an NPC hit.
        CarParkGameRule.single.followCamera.ShakeCamera(0.5f, 1, 50, 90, false);

        if (CarParkGameRule.single.busRoadInfo != null)
        {
            CarParkGameRule.single.busRoadInfo.PlayVechileHit();
        }

        CarParkGameRule.single.ingameMission.AddHit();

        if (LayerMask.LayerToName(collision.collider.gameObject.layer) == "NpcCar")
        {
            CarParkGameRule.single.ingameMission.AddNpcHit();
        }
    }

    /// <summary>
    /// 方向盘角度记录
    /// </summary>
    float nowWheelAngle = 0;

    /// <summary>
    /// Same component as carControlUi, assigned in Start; Update reads its nowId.
    /// </summary>
    CarControlUI ctrlui;
}
