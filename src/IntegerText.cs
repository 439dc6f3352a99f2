/*
 * PlayMaker action that writes the string form of a variable into a UI Text on entering the state,
 * then finishes.
 */
using UnityEngine.UI;
using HutongGames.PlayMaker;

[ActionCategory("XYActions")]
public class IntegerText : FsmStateAction {
	 
	[RequiredField]
	public Text text;
	
	[RequiredField]
	public FsmVar value;
	
	public IntegerText() {}
	
	public override void OnEnter() 
	{
		text.text=value.ToString();
		
		Finish();
	}
}
