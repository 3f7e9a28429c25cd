/*
 * Animates one walking character. It plays named Animator states and moves the transform along
 * waypoint arrays to board (GetOn), to leave (GetOff) or to walk straight ahead (WalkForward),
 * keeping it on the ground through SetGroundPosition. A caller starts a walk with a WalkToTarget
 * overload. Update then counts down an optional delay and each frame turns and moves toward
 * walkPoints[nowPoint]. On reaching the last point it calls FinishWalk, which snaps or tweens the
 * character to that point, plays a seated or idle state and sets walkingState back to None.
 * SpeedScale scales walking, the delay countdown and the animation speed, and changes of
 * inBusSpace trigger random greeting or farewell sounds.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;

public class DancePeople : MonoBehaviour
{
    [ContextMenu("FreshName")]
    public void FreshName() {
        // Editor context-menu action that copies the GameObject name into this class's own name
        // field.
        name = gameObject.name;
    }

    public int doorIndex;

    public Animator _animator;

    public string name = string.Empty;

    [SerializeField]
    private float _speedScale = 1f;

    public float SpeedScale {
        get { return _speedScale; }
        set {
            // Negative scales clamp to 0, which halts walking and the delay countdown. The
            // animator gets a ±5% jitter, so a scale of 2 gives an animation speed between 1.9 and
            // 2.1.
            if (value < 0) {
                value = 0;
            }
            _speedScale = value;
            danceAnimator.speed = _speedScale * Random.Range(0.95f, 1.05f);
        }
    }

    public Transform[] walkPoints;

    public int nowPoint;

    public bool walkToTarget;

    public float delayTime;

    public float walktime;


    public Vector3 newTargetPosition;

    public float walkUpSpeed = 0.5f;

    public float walkRotationSpeed = 300;


    // Idle 站立动画
    public string idleStateName = "IdleStand";

    public string idleWalkStateName = "IdleWalk";

    public string idleVehicleHitStateName = "VehicleHit";

    public string seatIdleStateName = "Seated";

    public string uphillWalkStateName = "UphillWalk";

    public float detectAdvanceTime = 0.5f;

    public int groundDetectOffset = 1;

    public float walkForwardSpeed = 1.0f;
    public float thresholdValue = 0.5f;

    public float finishGetOnTweenTime = 0.3f;
    public float finishGetOffTweenTime = 1;

    public Vector3 forwardTargetPoisiton;

    /// <summary> 当前距离向量 </summary>
    public Vector3 currentDistanceVector;

    public LayerMask groundLayer;

    public bool isOver;

    public float playAudioRate = 0.4f;

    public string[] helloAudio;

    public string[] byeAudio;

    public enum WalkingState {
        None,
        GetOn,
        GetOff,
        WalkForward
    }

    /// <summary>
    /// Last state other than None, kept by WalkToTarget and FinishWalk.
    /// </summary>
    public WalkingState preWalkingState;

    public WalkingState walkingState;

    public bool inBusSpace;

    private float targetDistance;

    public Animator danceAnimator {
        get {
            // Looks the Animator up again when none is cached or the cached one belongs to another
            // GameObject.
            if (_animator == null || _animator.gameObject != gameObject) {
                _animator = gameObject.GetComponent<Animator>();
            }
            return _animator;
        }
    }

    // Start is called before the first frame update
    void Start() {
        PlayIdle(0);
        // Assigning through the property pushes the serialized scale to the animator.
        SpeedScale = _speedScale;
    }

    private void PlayDance() {
        // Starts the dance state at a random point within the first 90% of its normalized time.
        danceAnimator.Play("dance", -1, Random.Range(0f, 0.9f));
    }

    /// <summary>
    /// 播放站立待机动画
    /// </summary>
    public void PlayIdle(float crossFadeTime = 0) {
        PlayAnimation(idleStateName, crossFadeTime);
    }

    /// <summary>
    /// 播放坐立待机动画
    /// </summary>
    public void PlaySeated(float crossFadeTime = 0) {
        PlayAnimation(seatIdleStateName, crossFadeTime);
    }

    /// <summary>
    /// 播放被撞站立待机动画
    /// </summary>
    public void PlayVechileHit(float crossFadeTime = 0) {
        PlayAnimation(idleVehicleHitStateName, crossFadeTime);
    }

    /// <summary>
    /// 播放行走动画
    /// </summary>
    public void PlayWalk() {
        danceAnimator.CrossFade(idleWalkStateName, 0.1f);
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="stateName"> 动画状态名 </param>
    /// <param name="crossFadeTime"> 过渡动画时间, 0表示不过渡 </param>
    public void PlayAnimation(string stateName, float crossFadeTime = 0) {
        if (crossFadeTime <= 0) {
            danceAnimator.Play(stateName);
        } else {
            danceAnimator.CrossFade(stateName, crossFadeTime);
        }
    }

    /// <summary>
    /// 让人物朝目标点开始行走
    /// </summary>
    /// <param name="points"> 行走路线点 </param>
    /// <param name="getInFlag"></param>
    /// true: 上车, false: 下车
    public void WalkToTarget(Transform[] points, bool getInFlag) {
        walkingState = getInFlag ? WalkingState.GetOn : WalkingState.GetOff;
        if (walkingState == WalkingState.GetOff) {
            if (Random.Range(0, 100) < 40) {
            }
        }

        walkPoints = points;
        walkToTarget = true;
        PlayWalk();

        // The position is tested in the last point's local space. On its positive x side the walk
        // resumes at the second-to-last point, so such a path needs at least two points. Otherwise
        // the character is placed on the first point horizontally and dropped to whatever a
        // downward ray hits.
        if (points[points.Length - 1].InverseTransformPoint(transform.position).x > 0) {
            //开始走走点的正后面了 下坡不会
            nowPoint = walkPoints.Length - 2;
        } else {
            nowPoint = 0;
            transform.position = new Vector3(walkPoints[0].position.x, transform.position.y, walkPoints[0].position.z);
            if (Physics.Raycast(transform.position, -transform.up, out var hit)) {
                transform.position = hit.point;
            }
        }
    }

    private bool preInBusState;

    public void WalkToTarget(Transform[] points, WalkingState targetWalk, float targetDelayTime = 0, int skipPointCount = -1) {
        List<Transform> pointList = new List<Transform>();
        // Copies the array into a new list, because the list overload removes skipped entries from
        // the list it receives.
        pointList.AddRange(points);
        WalkToTarget(pointList, targetWalk, targetDelayTime, skipPointCount);
    }

    public void WalkToTarget(List<Transform> points, WalkingState targetWalk, float targetDelayTime = 0, int skipPointCount = -1) {
        // preWalkingState is recorded only when the state actually changes.
        if (walkingState != targetWalk) {
            preWalkingState = walkingState;
            walkingState = targetWalk;
        }

        delayTime = targetDelayTime;
        nowPoint = 0;
        if (skipPointCount >= 0) {
            // skipPointCount counts from 1. With 5 points, a count of 3 teleports the character to
            // points[2], and the loop below drops points[0] and points[1] so the walk starts at
            // points[2]. Counts of 0 and 1 both place it on points[0]; a negative count teleports
            // and removes nothing.
            skipPointCount = Mathf.Clamp(skipPointCount - 1, 0, points.Count - 1);
            transform.position = points[skipPointCount].position;
            transform.rotation = points[skipPointCount].rotation;
        }

        for (int i = 0; points.Count > 0 && i < skipPointCount; i++) {
            points.RemoveAt(0);
        }

        walkPoints = points.ToArray();

        // With a delay, starting the walk is left to Update, which calls this method again through
        // the array overload with no delay once the countdown ends.
        if (targetDelayTime <= 0) {
            walkToTarget = true;
            PlayWalk();
        }
    }

    int targetIndex = -1;
    public void PlayByeAudio() {
        // Each call has a playAudioRate chance (0.4 gives 40%) to play one random clip; a null or
        // empty list plays nothing.
        if (Random.Range(0f, 1f) < playAudioRate) {
            if (byeAudio != null && byeAudio.Length > 0) {
                MasterAudio.PlaySound(byeAudio[Random.Range(0, byeAudio.Length)]);
            }
        }
    }

    public void PlayHelloWithRandom() {
        if (Random.Range(0f, 1f) < playAudioRate) {
            if (helloAudio != null && helloAudio.Length > 0) {
                MasterAudio.PlaySound(helloAudio[Random.Range(0, helloAudio.Length)]);
            }
        }
    }

    void Update() {
        CheckRandomPlayAudio();

        // The delay counts down scaled by SpeedScale. At zero the walk restarts with the current
        // walkPoints and state, which resets nowPoint to 0 and plays the walk animation.
        if (walkingState != WalkingState.None && delayTime > 0) {
            delayTime -= Time.deltaTime * SpeedScale;
            if (delayTime <= 0) {
                WalkToTarget(walkPoints, walkingState);
            }
        }

        // The walk is driven by walkingState alone; walkToTarget is not read here.
        if (walkingState == WalkingState.WalkForward && delayTime <= 0) {
            // Forward walking follows the ground height. Outside a band of walkUpSpeed × 0.05
            // (0.025 at the default 0.5) it climbs or descends at 4 × walkUpSpeed per second (2
            // units/s) instead of snapping; inside the band it takes the ground height directly.
            Vector3 forwardPosition = transform.position + transform.forward * walkForwardSpeed * SpeedScale * Time.deltaTime;
            forwardPosition = GetGroundPosition(forwardPosition);
            if (transform.position.y > (forwardPosition.y + walkUpSpeed * 0.05f)) {
                forwardPosition.y = transform.position.y;
                forwardPosition.y += -4 * walkUpSpeed * Time.deltaTime;
            } else if (transform.position.y < (forwardPosition.y - walkUpSpeed * 0.05f)) {
                forwardPosition.y = transform.position.y;
                forwardPosition.y += 4 * walkUpSpeed * Time.deltaTime;
            }
            transform.position = forwardPosition;
        } else if (walkingState == WalkingState.GetOn || walkingState == WalkingState.GetOff) {
            if (delayTime <= 0) {
                // Points forward at the target only to read the wanted yaw, then restores the
                // rotation so the turn is limited to walkRotationSpeed°/s and pitch is ignored.
                var currentRotation = transform.rotation;
                transform.forward = walkPoints[nowPoint].position - transform.position;

                var targetRotation = new Vector3(0, transform.eulerAngles.y, 0);

                transform.rotation = currentRotation;
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(targetRotation), walkRotationSpeed * Time.deltaTime);
                // Moves along the turned local forward, so the path curves toward the point
                // instead of heading straight at it.
                transform.Translate(0, 0, walkForwardSpeed * SpeedScale * Time.deltaTime);

                currentDistanceVector = transform.position - walkPoints[nowPoint].position;
                currentDistanceVector.y = 0;

                // While farther than walkForwardSpeed × detectAdvanceTime horizontally (0.5 at the
                // defaults), the height target is the higher of the ground here and the ground
                // that far ahead, so climbing starts before a slope. Near the point, the point's
                // own ground height is used.
                if (currentDistanceVector.magnitude > (walkForwardSpeed * detectAdvanceTime)) {
                    newTargetPosition = GetGroundPosition(transform.position);
                    forwardTargetPoisiton = GetGroundPosition(transform.position + transform.forward * walkForwardSpeed * detectAdvanceTime);
                    if (forwardTargetPoisiton.y > newTargetPosition.y) {
                        newTargetPosition.y = forwardTargetPoisiton.y;
                    }
                } else {
                    newTargetPosition = GetGroundPosition(walkPoints[nowPoint].position);
                }

                // Height moves toward the target at 2 × walkUpSpeed per second (1 unit/s at the
                // default) and stops within walkUpSpeed × 0.05 of it.
                if (transform.position.y > (newTargetPosition.y + walkUpSpeed * 0.05f)) {
                    transform.Translate(0, -2 * walkUpSpeed * Time.deltaTime, 0);
                } else if (transform.position.y < (newTargetPosition.y - walkUpSpeed * 0.05f)) {
                    transform.Translate(0, 2 * walkUpSpeed * Time.deltaTime, 0);
                }

                currentDistanceVector = transform.position - walkPoints[nowPoint].position;
                currentDistanceVector.y = 0;

                // A point counts as reached within thresholdValue horizontally. When boarding,
                // each reached point may switch the uphill animation; reaching the last point ends
                // the walk with that state's tween time.
                if (currentDistanceVector.magnitude < thresholdValue) {
                    if (walkingState == WalkingState.GetOn) {
                        CheckUpHillWalkState(walkPoints[nowPoint]);
                        nowPoint++;
                        if (nowPoint == walkPoints.Length) {
                            FinishWalk(finishGetOnTweenTime);
                        }
                    } else {
                        nowPoint++;
                        if (nowPoint == walkPoints.Length) {
                            FinishWalk(finishGetOffTweenTime);
                        }
                    }
                }
            }
        }
    }

    void CheckRandomPlayAudio() {
        if (walkingState == WalkingState.GetOn) {
            // preInBusState changes only on these edges: while boarding, entering the space may
            // play a hello, and while leaving, exiting may play a bye, each subject to
            // playAudioRate.
            if (inBusSpace != preInBusState) {
                if (preInBusState == false) {
                    preInBusState = inBusSpace;
                    PlayHelloWithRandom();
                }
            }
        } else if (walkingState == WalkingState.GetOff) {
            if (inBusSpace != preInBusState) {
                if (preInBusState == true) {
                    preInBusState = inBusSpace;
                    PlayByeAudio();
                }
            }
        }
    }

    public Vector3 GetGroundPosition(Vector3 sourcePosition) {
        return SetGroundPosition.GetGroundPosition(sourcePosition, groundDetectOffset, groundLayer);
    }

    public void HandUp() {
        danceAnimator.CrossFade("HandUp", 0.1f);
        // Unlike PlayHelloWithRandom, this plays a clip every time the list has entries.
        if (helloAudio != null && helloAudio.Length > 0) {
            MasterAudio.PlaySound(helloAudio[Random.Range(0, helloAudio.Length)]);
        }
    }

    public void WalkToForward() {
        walkingState = WalkingState.WalkForward;
        PlayWalk();
    }


    public void RecoverWalkFinishAnimaition() {
        walkingState = WalkingState.None;

        PlayIdle(0);
    }

    public void FinishWalk(float tweenTime = 0) {
        walkToTarget = false;
        // nowPoint is set past the end, so GetDistanceOffset treats every point as passed;
        // walkPoints must not be empty here.
        nowPoint = walkPoints.Length;

        if (walkingState != WalkingState.None) {
            preWalkingState = walkingState;
        }

        if (walkingState == WalkingState.GetOn) {
            // An empty seated state name hides the character instead of seating it; otherwise the
            // seated state blends in over tweenTime.
            if (string.IsNullOrEmpty(seatIdleStateName)) {
                gameObject.SetActive(false);
            } else {
                PlayAnimation(seatIdleStateName, tweenTime);
            }

            // When boarding, position and rotation snap to the last point only when there is no
            // tween time; with a tween time the character stays where the walk stopped.
            if (tweenTime <= 0) {
                transform.rotation = walkPoints[walkPoints.Length - 1].rotation;
                newTargetPosition = GetGroundPosition(walkPoints[walkPoints.Length - 1].position);
                transform.position = newTargetPosition;
            }
        } else if (walkingState == WalkingState.GetOff) {
            if (tweenTime <= 0) {
                transform.rotation = walkPoints[walkPoints.Length - 1].rotation;
                newTargetPosition = GetGroundPosition(walkPoints[walkPoints.Length - 1].position);
                transform.position = newTargetPosition;
            } else {
                // When leaving with a tween time, rotation and grounded position tween over that
                // time in scaled game time instead of snapping.
                transform.DORotate(walkPoints[walkPoints.Length - 1].rotation.eulerAngles, tweenTime, RotateMode.Fast).SetUpdate(false);

                newTargetPosition = GetGroundPosition(walkPoints[walkPoints.Length - 1].position);
                transform.DOMove(newTargetPosition, tweenTime).SetUpdate(false);
            }

            PlayIdle(tweenTime);
        }

        currentDistanceVector = transform.position - walkPoints[walkPoints.Length - 1].position;
        currentDistanceVector.y = 0;

        walkingState = WalkingState.None;
    }

    public void SkipWalk() {
        // A negative delay keeps the countdown in Update from restarting the walk.
        delayTime = -1;
        FinishWalk(0);//走到最后一步 走路时间切换成0 走到地点
        FinishWalk(0.5f);
    }

    /// <summary>
    /// 计算行走距离
    /// </summary>
    /// <param name="points"> 行走点 </param>
    /// <param name="startPosition"> 起始点 </param>
    public float CaculateWalkTime(Transform[] points, Transform startPosition) {
        // The first leg is the horizontal distance from startPosition to points[0], or zero when
        // startPosition is null; later legs are full 3D distances between consecutive points. The
        // total over walkForwardSpeed gives seconds: legs of 3 and 4 units at speed 1 give 7 s.
        // SpeedScale is not applied.
        float distance = 0;
        Vector3 tempVector = Vector3.zero;
        for (int i = 0; i < points.Length; i++) {
            if (i == 0) {
                if (startPosition != null) {
                    tempVector = startPosition.position - points[i].position;
                    tempVector.y = 0;
                } else {
                    tempVector = Vector3.zero;
                }
            } else {
                tempVector = points[i].position - points[i - 1].position;
            }
            distance += tempVector.magnitude;
        }

        return distance / walkForwardSpeed;
    }

    /// <summary>
    /// 检查动作过渡到哪,包括is,next
    /// </summary>
    /// <param name="stateName"></param>
    public bool CheckAnimatorState(string stateName) {
        bool isCheck = false;

        // Only layer 0 is checked. The next state is checked as well, so a state still being
        // blended into during a transition counts as a match.
        AnimatorStateInfo curStateInfo = danceAnimator.GetCurrentAnimatorStateInfo(0);
        if (curStateInfo.IsName(stateName)) {
            isCheck = true;
        }

        if (!isCheck) {
            AnimatorStateInfo nextStateInfo = danceAnimator.GetNextAnimatorStateInfo(0);

            if (nextStateInfo.IsName(stateName)) {
                isCheck = true;
            }
        }
        return isCheck;
    }

    /// <summary>
    /// 获取当前位置与导航点距离偏移值
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public float GetDistanceOffset(Transform target) {
        // Returns the signed horizontal path length from the character to target. When target is
        // at or after nowPoint the result is positive: nowPoint 1 and target 3 give |pos−p1| +
        // |p2−p1| + |p3−p2|.
        targetDistance = 0;
        targetIndex = -1;
        Vector3 tempVector = Vector3.zero;
        //查找导航点位置
        for (int i = 0; i < walkPoints.Length; i++) {
            if (walkPoints[i] == target) {
                targetIndex = i;
                break;
            }
        }

        //计算距离
        //导航位置比当前位置远
        if (nowPoint <= targetIndex) {
            tempVector = transform.position - walkPoints[nowPoint].position;
            tempVector.y = 0;
            targetDistance += tempVector.magnitude;

            for (int i = nowPoint; i < walkPoints.Length && i <= targetIndex; i++) {
                if (i != nowPoint) {
                    tempVector = walkPoints[i].position - walkPoints[i - 1].position;
                    tempVector.y = 0;
                    targetDistance += tempVector.magnitude;
                }
            }
        } else if (nowPoint > targetIndex) {
            // When target lies behind the character, the legs are subtracted instead: nowPoint 3
            // and target 1 give −|p2−p1| − |pos−p2|.
            for (int i = targetIndex; i < walkPoints.Length && i < nowPoint; i++) {
                if (i != (nowPoint - 1)) {
                    if (i >= 0) {
                        tempVector = walkPoints[i + 1].position - walkPoints[i].position;
                    }
                    tempVector.y = 0;
                    targetDistance -= tempVector.magnitude;
                } else {
                    if (i >= 0) {
                        tempVector = transform.position - walkPoints[i].position;
                    }
                    tempVector.y = 0;
                    targetDistance -= tempVector.magnitude;
                }
            }
        }
        return targetDistance;
    }

    /// <summary>
    /// 是否处于动作状态
    /// </summary>
    /// <returns></returns>
    public bool InActionState() {
        return walkingState != WalkingState.None;
    }

    #region 上坡动画

    /// <summary>
    /// 检测人物动画是否进入上坡行走动画
    /// </summary>
    public void CheckUpHillWalkState(Transform targetPoint) {
        bool goIn = false;

        // A waypoint whose GameObject is named like uphillWalkStateName starts the uphill state
        // with a 0.5 s blend, unless that state is already current or next. Any other point
        // returns to the plain walk if uphill is playing. Because this runs on arrival, the leg
        // after a named point uses the uphill animation.
        if (targetPoint.name == uphillWalkStateName) goIn = true;

        bool inUphillWalk = CheckAnimatorState(uphillWalkStateName);

        if (goIn && !inUphillWalk) {
            PlayAnimation(uphillWalkStateName, 0.5f);
        } else if (!goIn) {
            if (inUphillWalk) {
                PlayWalk();
            }
        }
    }

    #endregion 上坡动画
}
