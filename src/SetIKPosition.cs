/*
 * Pins one IK goal of the animator to target, shifted by offset in target's local space, and
 * matches target's rotation. The IK weight ramps from 0 to 1 over half a second each time the
 * component is enabled.
 */
using UnityEngine;

public class SetIKPosition : MonoBehaviour {
	private Vector3 pos;

	public Transform target;
	private float weight;

	public Animator animator;
	public AvatarIKGoal type;
	public Vector3 offset;

	void Start()
	{
	}


	void OnEnable()
	{
		this.weight = 0f;
	}
		
	void OnAnimatorIK()
	{
		if (this.target == null)
		{
			return;
		}
		this.pos = this.target.TransformPoint(this.offset);
		this.weight = Mathf.MoveTowards(this.weight, 1f, 2f * Time.deltaTime);
		this.animator.SetIKPositionWeight(type, this.weight);
		this.animator.SetIKPosition(type, this.pos);
		this.animator.SetIKRotationWeight(type, this.weight);
		this.animator.SetIKRotation(type, this.target.rotation);
	}

	void OnDrawGizmos ()
	{
	}

}
