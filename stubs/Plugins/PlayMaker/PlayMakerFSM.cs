// Stand-in for PlayMaker: PlayMakerFSM runs the state graph its view sets: entering a state runs its actions'
// OnEnter, then OnUpdate each frame until they Finish, and FINISHED is sent when all have; SendEvent follows the
// active state's transition for the event, else a global one.
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    [Serializable]
    public class Transition
    {
        public string eventName;
        public string toState;
    }

    [Serializable]
    public class State
    {
        public string name;
        public List<FsmStateAction> actions = new List<FsmStateAction>();
        public List<Transition> transitions = new List<Transition>();
    }

    public List<State> states = new List<State>();
    public List<Transition> globalTransitions = new List<Transition>();
    State active;
    bool finishedSent;
    Fsm fsm;

    public Fsm Fsm { get { return fsm ?? (fsm = new Fsm(this)); } }
    public string ActiveStateName { get { return active != null ? active.name : null; } }

    void Start()
    {
        // The first state in the list is the one entered at start. PlayMaker's Fsm instead keeps a
        // named start state of its own, so the order of the states list decides where this FSM
        // begins.
        if (active == null && states.Count > 0) Enter(states[0]);
    }

    void Update()
    {
        State state = active;
        if (state == null) return;
        foreach (FsmStateAction action in state.actions.ToArray())
        {
            if (action.Finished) continue;
            action.OnUpdate();
            if (active != state) return;
        }
        SendFinished(state);
    }

    public void SendEvent(string eventName)
    {
        Start();
        Transition t = active != null ? active.transitions.Find(x => x.eventName == eventName) : null;
        if (t == null) t = globalTransitions.Find(x => x.eventName == eventName);
        if (t == null) { Debug.Log("PlayMakerFSM " + name + ": no transition for event " + eventName + " (ignored)"); return; }
        State next = states.Find(s => s.name == t.toState);
        if (next == null) { Debug.LogError("PlayMakerFSM " + name + ": no state " + t.toState); return; }
        Enter(next);
    }

    void Enter(State state)
    {
        active = state;
        finishedSent = false;
        foreach (FsmStateAction action in state.actions)
        {
            action.Fsm = Fsm;
            action.Owner = gameObject;
            action.Finished = false;
        }
        foreach (FsmStateAction action in state.actions.ToArray())
        {
            action.OnEnter();
            if (active != state) return;
        }
        SendFinished(state);
    }

    void SendFinished(State state)
    {
        if (finishedSent || state.actions.Exists(a => !a.Finished)) return;
        finishedSent = true;
        if (state.transitions.Exists(x => x.eventName == "FINISHED")) SendEvent("FINISHED");
    }
}
