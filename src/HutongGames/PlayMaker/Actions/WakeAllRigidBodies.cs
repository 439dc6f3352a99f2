/*
 * PlayMaker action that wakes every active 3D Rigidbody in the scene on entering the state, and
 * again on every update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Physics)]
	[Tooltip("Rigid bodies start sleeping when they come to rest. " +
	         "This action wakes up all rigid bodies in the scene. E.g., if you Set Gravity and want objects at rest to respond.")]
	public class WakeAllRigidBodies : FsmStateAction
	{
		public bool everyFrame;

		private Rigidbody[] bodies;


		public override void Reset ()
		{
			everyFrame = false;
		}


		public override void OnEnter ()
		{
			bodies = FindObjectsOfType (typeof(Rigidbody)) as Rigidbody[];
			DoWakeAll ();
			
			if (!everyFrame) {
				Finish ();
			}
		}


		public override void OnUpdate ()
		{
			DoWakeAll ();
		}


		private void DoWakeAll ()
		{
			// The scene is searched again on each call, so bodies spawned after entry are woken
			// too. Only Rigidbody components are found, not Rigidbody2D.
			bodies = FindObjectsOfType (typeof(Rigidbody)) as Rigidbody[];

			if (bodies != null) {
				foreach (Rigidbody body in bodies) {
					body.WakeUp ();
				}
			}
		}
	}
}
