/*
 * PlayMaker action that replaces a Vector3 variable with its unit-length direction on entering the
 * state, and again on every update when everyFrame is set.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Vector3)]
	[Tooltip("Normalizes a Vector3 Variable.")]
	public class Vector3Normalize : FsmStateAction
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
			// Unity's normalized returns zero for a zero or near-zero vector, so such a value
			// stays zero.
			vector3Variable.Value = vector3Variable.Value.normalized;
			
			if (!everyFrame) {
				Finish();
			}
		}

		
		public override void OnUpdate ()
		{
			vector3Variable.Value = vector3Variable.Value.normalized;
		}
	}
}
