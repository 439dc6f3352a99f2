/*
 * Enumerates three ways to choose a target FSM: owner, game object or component.
 */
namespace HutongGames.PlayMaker.Ecosystem.Utils
{
	public enum ProxyFsmTarget
	{
		Owner,
		GameObject,
		FsmComponent
	}
}
