/*
 * PlayMaker action that scales a Vector3 variable in place by a float on entering the state, and
 * again on every update when everyFrame is set.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Vector3)]
	[Tooltip("Multiplies a Vector3 variable by a Float.")]
	public class Vector3Multiply : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmVector3 vector3Variable;
		[RequiredField]
		public FsmFloat multiplyBy;
		public bool everyFrame;


		public override void Reset ()
		{
			vector3Variable = null;
			multiplyBy = 1f;
			everyFrame = false;
		}


		public override void OnEnter ()
		{
			// The scaling compounds: with a factor of 2, three applications leave the vector 8
			// times its starting length.
			vector3Variable.Value *= multiplyBy.Value;

			if (!everyFrame) {
				Finish();
			}
		}


		public override void OnUpdate ()
		{
			vector3Variable.Value *= multiplyBy.Value;
		}
	}
}
