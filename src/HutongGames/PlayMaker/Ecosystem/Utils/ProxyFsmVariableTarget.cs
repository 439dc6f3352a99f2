/*
 * Enumerates four sources for an FSM variable, one being the global variables.
 */
namespace HutongGames.PlayMaker.Ecosystem.Utils
{
	public enum ProxyFsmVariableTarget
	{
		Owner,
		GameObject,
		GlobalVariable,
		FsmComponent
    }

}
