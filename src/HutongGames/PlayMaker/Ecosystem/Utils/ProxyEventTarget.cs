/*
 * Enumerates four targets for a proxy event, including a broadcast to all.
 */
namespace HutongGames.PlayMaker.Ecosystem.Utils
{
	public enum ProxyEventTarget
	{
		Owner,
		GameObject,
		BroadCastAll,
		FsmComponent
	}
}
