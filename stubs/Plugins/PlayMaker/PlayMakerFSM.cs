// Stand-in for PlayMaker: PlayMakerFSM, whose SendEvent follows a view-set table of transitions (event -> target.SendMessage(method, arg)) instead of a state graph.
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
        public GameObject target;
        public string method;
        public string arg;
    }

    public List<Transition> transitions = new List<Transition>();
    Fsm fsm;

    public Fsm Fsm { get { return fsm ?? (fsm = new Fsm(this)); } }

    public void SendEvent(string eventName)
    {
        bool known = false;
        foreach (Transition t in transitions.ToArray())
        {
            if (t == null || t.eventName != eventName) continue;
            known = true;
            if (t.target == null) Debug.LogWarning("PlayMakerFSM " + name + ": event " + eventName + " has no target for " + t.method);
            else t.target.SendMessage(t.method, t.arg);
        }
        if (!known) Debug.Log("PlayMakerFSM " + name + ": no transition for event " + eventName + " (ignored)");
    }
}
