// Stand-in for PlayMaker: Fsm (an event goes to its PlayMakerFSM's transition table), FsmEvent and FsmTime.
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        public PlayMakerFSM FsmComponent { get; private set; }
        public Fsm(PlayMakerFSM owner) { FsmComponent = owner; }

        public void Event(FsmEvent fsmEvent)
        {
            if (fsmEvent == null) return;
            if (FsmComponent != null) FsmComponent.SendEvent(fsmEvent.Name);
            else Debug.Log("Fsm: event " + fsmEvent.Name + " has no FSM to go to (ignored)");
        }
    }

    public class FsmEvent
    {
        public string Name { get; private set; }
        public FsmEvent(string name) { Name = name; }
        public override string ToString() { return Name; }
    }

    public static class FsmTime
    {
        public static float RealtimeSinceStartup { get { return Time.realtimeSinceStartup; } }
    }
}
