/*
 * PlayMaker action that activates each listed GameObject on entering the state, skipping null
 * entries, and then finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("XYActions")]
public class ShowWidgets : HutongGames.PlayMaker.FsmStateAction {
	
	[RequiredField]
	public FsmGameObject[] widgets;
	
	public ShowWidgets() {}

	public override void OnEnter ()
	{		
		for (int i=0;i<widgets.Length;i++)
		{
			var widget=widgets[i];
			if(widget!=null)
			{
				widget.Value.SetActive(true);
			}
		}
		Finish();
	}
}
