// Part of the stand-in for the Unity engine: the player loop (lifecycle messages, coroutines, invokes,
// end-of-frame destruction) and Player, the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    static class Runtime
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<KeyValuePair<float, Action>> delayed = new List<KeyValuePair<float, Action>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool inFrame;
        internal static Action endOfFrame;

        internal static void AddRoot(GameObject g) { if (!roots.Contains(g)) roots.Add(g); }
        internal static void Delay(float seconds, Action action) { delayed.Add(new KeyValuePair<float, Action>(Time.time + seconds, action)); }

        /// The method a message of this name reaches: the most derived declaration, private ones included.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object) && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                methods[(type, name)] = found;
                return found;
            }
        }

        /// Calls a message on a component; exceptions are logged as the engine does. Returns whether it had the method.
        internal static bool Call(Object c, string name, object arg = null, bool withArg = false)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { withArg || arg != null ? arg : Default(m.GetParameters()[0].ParameterType) };
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator e && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e, null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }
        static object Default(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }

        internal static void AwakeComponent(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed) return;
            if (!mb.awakened)
            {
                mb.awakened = true;
                Call(mb, "Awake");
            }
            if (mb.enabledField && !mb.enableNotified && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.enableNotified = true;
                Call(mb, "OnEnable");
            }
        }

        /// Awake and OnEnable for every component of an active tree that hasn't had them.
        internal static void Awaken(GameObject root)
        {
            foreach (GameObject g in root.SelfAndDescendants().ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray()) AwakeComponent(c);
        }

        /// Applies a change to the hierarchy and sends OnEnable/OnDisable where the active state changed.
        internal static void ChangeActivation(GameObject g, Action change, bool leaving = false)
        {
            GameObject[] tree = g.SelfAndDescendants().ToArray();
            bool[] before = tree.Select(x => x.activeInHierarchy).ToArray();
            if (!leaving) change();
            for (int i = 0; i < tree.Length; i++)
            {
                bool after = !leaving && tree[i].activeInHierarchy;
                if (before[i] == after || tree[i].isAsset) continue;
                foreach (Component c in tree[i].components.ToArray())
                {
                    if (!(c is MonoBehaviour mb)) continue;
                    if (after) AwakeComponent(mb);
                    else if (mb.enableNotified)
                    {
                        mb.enableNotified = false;
                        mb.StopAllCoroutines();
                        Call(mb, "OnDisable");
                    }
                }
            }
        }

        internal static void EnableChanged(MonoBehaviour mb)
        {
            if (!mb.gameObject.activeInHierarchy || mb.gameObject.isAsset) return;
            if (mb.enabledField) AwakeComponent(mb);
            else if (mb.enableNotified)
            {
                mb.enableNotified = false;
                Call(mb, "OnDisable");
            }
        }

        internal static void Retire(MonoBehaviour mb)
        {
            if (mb.enableNotified)
            {
                mb.enableNotified = false;
                Call(mb, "OnDisable");
            }
            mb.StopAllCoroutines();
            mb.CancelInvoke();
            if (mb.awakened) Call(mb, "OnDestroy");
            behaviours.Remove(mb);
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabledField && mb.gameObject.activeInHierarchy && !mb.gameObject.isAsset; }

        internal static void Step()
        {
            inFrame = true;
            try
            {
                Input.BeginFrame();
                Time.Advance();
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (!mb.started && mb.awakened && Live(mb)) { mb.started = true; Call(mb, "Start"); }
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.started && Live(mb)) Call(mb, "Update");
                Collider2D.CheckOverlaps();
                foreach (var d in delayed.Where(d => d.Key <= Time.time).ToArray()) { delayed.Remove(d); d.Value(); }
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    foreach (MonoBehaviour.Invocation inv in mb.invocations.Where(i => i.at <= Time.time).ToArray())
                    {
                        if (mb.destroyed) break;
                        if (inv.repeat > 0) inv.at += inv.repeat; else mb.invocations.Remove(inv);
                        Call(mb, inv.method);
                    }
                    RunCoroutines(mb, false);
                }
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.started && Live(mb)) Call(mb, "LateUpdate");
                foreach (MonoBehaviour mb in behaviours.ToArray()) RunCoroutines(mb, true);
                FinishFrame();
            }
            finally { inFrame = false; }
        }

        static void RunCoroutines(MonoBehaviour mb, bool endOfFrameOnly)
        {
            foreach (Coroutine c in mb.coroutines.ToArray())
            {
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
                if (c.done || c.endOfFrame != endOfFrameOnly || !c.Ready) continue;
                c.Advance();
                if (c.done) mb.coroutines.Remove(c);
            }
        }

        internal static void FinishFrame()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch) o.DestroyNow();
            }
            Action a = endOfFrame;
            endOfFrame = null;
            a?.Invoke();
        }

        internal static void Reset()
        {
            foreach (GameObject g in roots.ToArray()) g.DestroyNow();
            roots.Clear();
            Input.ResetAll();
            behaviours.Clear();
            pendingDestroy.Clear();
            delayed.Clear();
            endOfFrame = null;
            Time.Reset();
        }
    }

    /// Stand-in only: the engine's host. Step() runs one frame; Run() runs frames at real-time pace until Application.Quit().
    public static class Player
    {
        /// Starts afresh (no objects, time zero) and loads the first level.
        public static void Start(string level)
        {
            Runtime.Reset();
            Application.quitting = false;
            PlayerPrefs.Load();
            SceneManagement.SceneManager.LoadScene(level);
        }

        public static void Step() { Runtime.Step(); }
        public static void Step(int frames) { for (int i = 0; i < frames; i++) Runtime.Step(); }

        /// Steps until the condition holds or the frames run out; returns whether it held.
        public static bool StepUntil(Func<bool> condition, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Runtime.Step();
            }
            return condition();
        }

        public static void Run()
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            long frame = 0;
            while (!Application.quitting)
            {
                Runtime.Step();
                frame++;
                long wait = (long)(frame * Time.fixedStep * 1000) - clock.ElapsedMilliseconds;
                if (wait > 0) Thread.Sleep((int)wait);
            }
        }

        public static void Focus(bool focus) { Broadcast("OnApplicationFocus", focus); }
        public static void Pause(bool pause) { Broadcast("OnApplicationPause", pause); }
        internal static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in Runtime.behaviours.ToArray())
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Runtime.Call(mb, message, arg, arg != null);
        }
    }
}
