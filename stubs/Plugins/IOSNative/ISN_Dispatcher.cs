// Stand-in for Stan's Assets iOS Native: the hidden frame-loop object that delivers its callbacks on the next Update, as the native side would.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class ISN_Dispatcher : MonoBehaviour
{
    static ISN_Dispatcher host;
    readonly List<Action> pending = new List<Action>();

    internal static void Post(Action callback)
    {
        if (host == null)
        {
            var go = new GameObject("ISN_Dispatcher");
            DontDestroyOnLoad(go);
            host = go.AddComponent<ISN_Dispatcher>();
        }
        host.pending.Add(callback);
    }

    void Update()
    {
        Action[] due = pending.ToArray();
        pending.Clear();
        foreach (Action a in due) a();
    }
}
