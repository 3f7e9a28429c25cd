using UnityEngine;

public class CameraTouchCtrl : MonoBehaviour {

	/// <summary>
	/// The speed.
	/// </summary>
	public float speed = 0.5f;

	/// <summary>
	/// The angle.
	/// </summary>
	public Vector3 angle = Vector3.zero;

	/// <summary>
	/// The now angle.
	/// </summary>
	Vector3 nowAngle;

	/// <summary>
	/// The old angle.
	/// </summary>
	Vector3 oldAngle;

	/// <summary>
	/// The scale.
	/// </summary>
	float scale;

	// Use this for initialization
	void Start ()
	{
		oldAngle = angle;
		NotificationCenter.DefaultCenter.AddObserver(this, "ResetCamera");
		// Scales touch speed to a 1280-wide reference, making the same swipe turn the same amount
		// on any width.
		speed = 1280f / Screen.width * speed;
	}

	void ResetCamera(NotificationCenter.Notification note)
	{
		//记录新的Y值
		nowAngle.y = nowAngle.y - (int)(nowAngle.y / 360f) * 360;
		// Snaps the target back to the starting angle; nowAngle jumps with it instead of easing.
		angle = oldAngle;
		nowAngle = angle;
	}

	void Update()
	{
		// Always subtracts 3 degrees per second, so the camera keeps turning slowly with no input.
		angle.y += CnControls.CnInputManager.GetAxis("TX") * speed * Time.deltaTime - 3f * Time.deltaTime;
		angle.x -= CnControls.CnInputManager.GetAxis("TY") * speed * Time.deltaTime;

		// Pitch is held between 10 and 89 degrees, avoiding a flip over the top.
		if (angle.x > 89f)
		{
			angle.x = 89f;
		}

		if (angle.x < 10f)
		{
			angle.x = 10f;
		}

		nowAngle = Vector3.Lerp(nowAngle, angle, 5f * Time.deltaTime);

		transform.eulerAngles = nowAngle;
	}
}
