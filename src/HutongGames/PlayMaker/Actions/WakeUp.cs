/*
 * PlayMaker action that wakes the Rigidbody on either the FSM owner or a chosen GameObject, then
 * finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Physics)]
	[Tooltip("Forces a Game Object's Rigid Body to wake up.")]
	public class WakeUp : ComponentAction<Rigidbody>
	{
		[RequiredField]
		[CheckForComponent(typeof(Rigidbody))]
		public FsmOwnerDefault gameObject;


		public override void Reset ()
		{
			gameObject = null;
		}


	 	public override void OnEnter ()
		{
			DoWakeUp ();
			Finish ();
		}


		private void DoWakeUp ()
		{
			// With UseOwner the FSM's owner is used, otherwise the GameObject held in the field.
			var go = (gameObject.OwnerOption == OwnerDefaultOption.UseOwner) ? Owner : gameObject.GameObject.Value;
			
			// WakeUp runs only when UpdateCache returns true for the chosen object.
			if (UpdateCache (go)) {
				rigidbody.WakeUp ();
			}
		}
	}
}
