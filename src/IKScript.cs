using UnityEngine;

/// <summary>
/// Start reads the Animator from this object, so the attribute keeps one present.
/// </summary>
[RequireComponent(typeof(Animator))] 

public class IKScript : MonoBehaviour {

	protected Animator animator;
	
	public bool ikActive = false;

	public Transform rightFootObj = null;

	public Transform leftFootObj = null;

	void Start () 
	{
		animator = GetComponent<Animator>();
	}
	
	/// <summary>
	/// Called by Unity only when the animator layer has IK Pass enabled.
	/// </summary>
	void OnAnimatorIK()
	{
		if(animator) {
			
			//if the IK is active, set the position and rotation directly to the goal. 
			if(ikActive) {

				// Set the foot target weights, then positions and rotations where targets are assigned
				animator.SetIKPositionWeight( AvatarIKGoal.RightFoot, 1);
				// Weights of 1 are set even when no target is assigned, in which case that foot
				// goes to whatever IK goal is current rather than the animated pose.
				animator.SetIKRotationWeight( AvatarIKGoal.RightFoot, 1);
				animator.SetIKPositionWeight( AvatarIKGoal.LeftFoot, 1);
				animator.SetIKRotationWeight( AvatarIKGoal.LeftFoot, 1);

				if(rightFootObj != null) {
					animator.SetIKPosition(AvatarIKGoal.RightFoot,rightFootObj.position);
					animator.SetIKRotation(AvatarIKGoal.RightFoot,rightFootObj.rotation);
				}

				if(leftFootObj != null) {
					animator.SetIKPosition(AvatarIKGoal.LeftFoot,leftFootObj.position);
					animator.SetIKRotation(AvatarIKGoal.LeftFoot,leftFootObj.rotation);
				}				
			}						
			//if the IK is not active, release the feet back to the animation
			else {
				// Zero weights hand both feet back to the animation completely.
				animator.SetIKPositionWeight(AvatarIKGoal.LeftFoot,0);
				animator.SetIKRotationWeight(AvatarIKGoal.LeftFoot,0);
				animator.SetIKPositionWeight(AvatarIKGoal.RightFoot,0);
				animator.SetIKRotationWeight(AvatarIKGoal.RightFoot,0);
			}
		}
	}   
}
