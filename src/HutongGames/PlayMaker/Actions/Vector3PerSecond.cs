/*
 * PlayMaker action that multiplies a Vector3 variable in place by the frame's deltaTime on
 * entering the state, and again on every update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Vector3)]
	[Tooltip("Multiplies a Vector3 variable by Time.deltaTime. Useful for frame rate independent motion.")]
	public class Vector3PerSecond : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmVector3 vector3Variable;
		public bool everyFrame;

		public override void Reset ()
		{
			vector3Variable = null;
			everyFrame = false;
		}


		public override void OnEnter ()
		{
			// At 60 fps (deltaTime about 0.0167), (6,0,0) becomes about (0.1,0,0). Repeated
			// updates keep shrinking the stored value.
			vector3Variable.Value *= Time.deltaTime;
			
			if (!everyFrame) {
				Finish();
			}
		}


		public override void OnUpdate ()
		{
			vector3Variable.Value *= Time.deltaTime;
		}
	}
}
