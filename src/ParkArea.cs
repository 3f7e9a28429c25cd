/*
 * Parking check for one bay. While the center trigger holds the car and no side trigger is
 * touched, and the heading is within 45° when `needDir` is set, it accumulates time up to
 * `completeTime` and shows a progress bar. On completion it sets `succeed`, removes the bar, sends
 * "ParkOK" to its own GameObject and posts the completion notification. Any side contact resets
 * the timer, and leaving the center removes the bar.
 */
using UnityEngine;

public class ParkArea : MissionNode
{
    bool DoOnce=true;
    public float completeTime = 0.5f;
	bool IsDone;

    public string ParkCompleteSendMessge = "ParkComplete";
	public ParkTriger[] Sides;
	public ParkTriger center;
	public float angle;
	public float time;
    public float progress;
	public bool succeed;
	
    public GameObject parkinfo;
    public bool needDir;
    float targetSpeed;
    public GameObject directionTip;
	void Start () {
	    SetDirectionTipState(needDir);
	}

    private void SetDirectionTipState(bool directionFlag)
    {
        if (directionTip != null)
        {
            directionTip.SetActive(directionFlag);
        }
    }

    public void SendParkOK() {
        SetDirectionTipState(false);

        // The message carries the parked car's transform object; DontRequireReceiver avoids an
        // error when nothing handles it.
        gameObject.SendMessage("ParkOK", center.target.gameObject, SendMessageOptions.DontRequireReceiver);
        
    }
	
    public ParkInfo bar;
	void Update () {
        // Once succeed is set, the check stops for good.
        if (succeed) {
            return;
        }
		//是否停入

        if (center.hitCount>0 && !succeed)
        {
            // Horizontal speed only: y is cleared before the magnitude, e.g. (3,5,4) gives 5.
            Vector3 vel = center.target.parent.GetComponent<Rigidbody>().velocity;
            vel.y = 0;
            targetSpeed = vel.magnitude;

            if (Sides[0].hitCount == 0 && Sides[1].hitCount == 0 && Sides[2].hitCount == 0 && Sides[3].hitCount == 0 && center.hitCount > 0)
            {
                //判断车辆是否在正确位置
                if (needDir)
                {
                    // Vector3.Angle returns 0..180, so a car facing backwards fails; returning
                    // here leaves time unchanged instead of resetting it.
                    angle = Vector3.Angle(transform.forward, center.target.forward);
                    if (angle > 45f)
                    {
                        return;
                    }
                }

                // The bar is created from the parkinfo prefab only once and reused while it
                // exists.
                if (!bar)
                {
                    bar = GameObject.Instantiate(parkinfo).GetComponent<ParkInfo>();
                }

                time += Time.deltaTime;
                // Time is clamped at completeTime; e.g. 0.5 s at 60 fps completes after about 30
                // frames.
                if (time >= completeTime)
                {
                    time = completeTime;
                    succeed = true;
                    Debug.Log("succeed");
                    if (bar)
                    {
                        Destroy(bar.gameObject);
                    }
                    SendParkOK();
                    if (!string.IsNullOrEmpty(ParkCompleteSendMessge))
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, ParkCompleteSendMessge);
                    }
                }
                // progress is updated further down, so the bar shows the previous frame's value.
                bar.SetBar(progress);
            }
            else
            {
                time = 0;
            }
            // E.g. 0.25 s of a 0.5 s completeTime gives progress 0.5.
            progress = time / completeTime;

        }
        else if(bar)
        {
            Destroy(bar.gameObject);
        }
	}
}
