using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands work from other threads (SDK callbacks, sockets) to the main thread: a queued action runs
/// in the next frame's Update.
/// </summary>
public class Loom : MonoBehaviour
{
    static Loom _current;
    static readonly List<Action> _queue = new List<Action>();

    public static void Initialize()
    {
        if (_current != null)
            return;
        GameObject go = new GameObject("Loom");
        DontDestroyOnLoad(go);
        _current = go.AddComponent<Loom>();
    }

    public static void QueueOnMainThread(Action action)
    {
        lock (_queue)
        {
            _queue.Add(action);
        }
    }

    void Update()
    {
        Action[] actions;
        lock (_queue)
        {
            actions = _queue.ToArray();
            _queue.Clear();
        }
        foreach (Action action in actions)
            action();
    }
}
