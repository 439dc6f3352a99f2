/*
 * PlayMaker action that turns a Vector3 direction toward a target a little more on each update and
 * writes the result back to the current direction. It has no OnEnter and never calls Finish, so it
 * runs for as long as the state is active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Vector3)]
	[Tooltip("Rotates a Vector3 direction from Current towards Target.")]
	public class Vector3RotateTowards : FsmStateAction
	{
		[RequiredField]
		public FsmVector3 currentDirection;
		
		[RequiredField]
		public FsmVector3 targetDirection;
		
		[RequiredField]
		[Tooltip("Rotation speed in degrees per second")]
		public FsmFloat rotateSpeed;
		
		[RequiredField]
		[Tooltip("Max Magnitude per second")]
		public FsmFloat maxMagnitude;


		public override void Reset ()
		{
			// New FsmVector3 fields set to use variables, so both directions come from FSM
			// variables by default.
			currentDirection = new FsmVector3 () {UseVariable=true};
			targetDirection = new FsmVector3 () {UseVariable=true};
			rotateSpeed = 360f;
			maxMagnitude = 1;
		}


		public override void OnUpdate ()
		{
			// The speed in degrees per second becomes radians per frame: 360 at 60 fps gives 6
			// degrees, about 0.105 radians, per call. maxMagnitude is passed as given, as the
			// limit on magnitude change per call.
			currentDirection.Value = Vector3.RotateTowards (
				currentDirection.Value,
				targetDirection.Value,
				rotateSpeed.Value  * Mathf.Deg2Rad * Time.deltaTime, 
				maxMagnitude.Value);
		}
	}
}
