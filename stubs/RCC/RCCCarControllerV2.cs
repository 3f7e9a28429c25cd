// Stand-in for Realistic Car Controller: a plain vehicle. While its engine runs and it may be controlled,
// it drives its Rigidbody from the input axes (Vertical throttle, negative reverses; Horizontal steers;
// Jump brakes); otherwise it rolls to a stop. speed (km/h) and engineRPM follow the motion.
using CnControls;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public bool engineRunning = true;
    /// <summary>Top speed in km/h.</summary>
    public float maxspeed = 80;
    /// <summary>Steering angle of the front wheels at full lock, degrees.</summary>
    public float steerAngle = 30;
    /// <summary>Current speed, km/h.</summary>
    public float speed;
    public float engineRPM;
    public float chassisHorizontalLean, chassisVerticalLean;
    // Speed change per second (m/s), distance between the axles (m), idle and top engine speed.
    const float Acceleration = 5, WheelBase = 4, IdleRPM = 800, TopRPM = 6000;

    Rigidbody rigid => GetComponent<Rigidbody>();

    public void KillOrStartEngine() { engineRunning = !engineRunning; }

    void FixedUpdate()
    {
        bool drive = engineRunning && canControl;
        float throttle = drive && CnInputManager.GetAxis("Jump") < 0.5f ? Mathf.Clamp(CnInputManager.GetAxis("Vertical"), -1, 1) : 0;
        float forward = Vector3.Dot(rigid.velocity, transform.forward);
        forward = Mathf.MoveTowards(forward, throttle * maxspeed / 3.6f, Acceleration * Time.deltaTime);
        // Turning rate of a car with this wheel base at this speed and steering angle.
        float steer = drive ? Mathf.Clamp(CnInputManager.GetAxis("Horizontal"), -1, 1) * steerAngle : 0;
        transform.Rotate(new Vector3(0, steer * forward / WheelBase * Time.deltaTime, 0));
        rigid.velocity = transform.forward * forward;
        speed = Mathf.Abs(forward) * 3.6f;
        engineRPM = engineRunning ? Mathf.Lerp(IdleRPM, TopRPM, maxspeed > 0 ? speed / maxspeed : 0) : 0;
    }
}
