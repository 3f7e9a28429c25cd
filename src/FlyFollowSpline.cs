/*
 * Moves its GameObject along a Curvy spline at Speed units per second. StartMove, run by Start or
 * ReStart, resets mTF to InitialF, waits until the spline is initialized, places the object there
 * and then sets isMoving. While moving, doUpdate runs in the loop chosen by UpdateIn, advances mTF
 * with MoveFast and copies the interpolated position to the transform. Reaching 0.99 calls
 * MoveOver, which fires overEvents and stops. Outside play mode doUpdate only snaps the object to
 * InitialF.
 */
using UnityEngine;
using System;
using System.Collections;
using FluffyUnderware.Curvy;
using UnityEngine.Events;
/// <summary>
/// Use SplineController instead!
/// </summary>
[ObsoleteAttribute("Use SplineController instead!", false)]
[ExecuteInEditMode()]
public class FlyFollowSpline : MonoBehaviour
{

    public CurvySplineBase Spline;
    public CurvyClamping Clamping;
    [Range(0, 1)]
    public float InitialF = 0;
    public bool needTransformPointFlag = true;
    private float mTF = 0;

    private bool isMoving = false;

    public float Speed;
    public bool Forward = true;

    public CurvyUpdateMethod UpdateIn = CurvyUpdateMethod.Update;
    public UnityEvent overEvents = new UnityEvent();

    Transform mTransform;


    private Vector3 targetPos;
    private Vector3 targetTan;
    private Vector3 targetUp;

    public float TF
    {
        get
        {
            return mTF;
        }
        set
        {
            mTF = value;
        }
    }
    public int Dir
    {
        get
        {
            return Forward ? 1 : -1;
        }
        set
        {
            // Any non-negative value means forward, so MoveFast's direction result of 1 or -1 maps
            // back onto Forward.
            bool v = value >= 0;
            if (v != Forward)
            {
                Forward = v;
            }
        }
    }

    public void Start()
    {
		StartCoroutine (StartMove());
    }
    [ContextMenu("Test")]
    public void ReStart()
    {
        StartCoroutine(StartMove());
    }

    public void MoveOver()
    {
        if(null != overEvents)
        {
            overEvents.Invoke();
        }
        isMoving = false;
    }

	IEnumerator StartMove()
    {
        mTF = InitialF;
        // Direction is carried by Dir, so a negative Inspector speed is turned positive here.
        Speed = Mathf.Abs(Speed);
        mTransform = transform;

        if (Spline)
        {
            // Yields one frame at a time until IsInitialized is true; doUpdate applies the same
            // check each frame.
            while (!Spline.IsInitialized)
            {
                yield return null;
            }
            InitPosAndRot();
        }

        isMoving = true;
    }


	void Update()
	{
        if(UpdateIn == CurvyUpdateMethod.Update)
        {
            doUpdate();
        }
    }
	void LateUpdate()
	{
		if (UpdateIn == CurvyUpdateMethod.LateUpdate)
		{
            doUpdate();
        }
    }
	void FixedUpdate()
	{
		if (UpdateIn == CurvyUpdateMethod.FixedUpdate)
		{
            doUpdate();
        }
	}

    void doUpdate()
    {
        if (!isMoving)
        {
            return;
        }
        if (!Spline || !Spline.IsInitialized)
        {
            return;
        }
        if (Application.isPlaying)
        {
            int usingDir = Dir;
            // MoveFast advances mTF by Speed * deltaTime under the Clamping mode and may change
            // usingDir, which is written back to Dir below.
            Spline.MoveFast(ref mTF, ref usingDir, Speed * Time.deltaTime, Clamping);
            getInterpolatedSourcePosition(Spline, mTF, out targetPos, out targetTan, out targetUp);
            transform.position = targetPos;
            Dir = usingDir;

            // Completion is tested only against the upper end; a move heading toward 0 does not
            // call MoveOver here.
            if (mTF >= 0.99f)
            {
                MoveOver();
            }
        }
        else
        {
            InitPosAndRot();
        }
    }


    void getInterpolatedSourcePosition(CurvySplineBase spline, float tf, out Vector3 position, out Vector3 tangent, out Vector3 up)
    {
        position = spline.Interpolate(tf);
        tangent = spline.GetTangent(tf, position);
        up = spline.GetOrientationUpFast(tf);
        // Interpolate gives spline-local values; with the flag set they are converted through the
        // spline's transform into world space.
        if (needTransformPointFlag)
        {
            position = spline.transform.TransformPoint(position);
            tangent = spline.transform.TransformDirection(tangent);
            up = spline.transform.TransformDirection(up);
        }
    }



    void InitPosAndRot()
    {
        if (!Spline)
        {
            return;
        }

        if(Spline.Interpolate(InitialF) != mTransform.position)
        {
            getInterpolatedSourcePosition(Spline, InitialF, out targetPos, out targetTan, out targetUp);
        }
        mTransform.position = targetPos;
    }
}
