// Part of the stand-in for the Unity engine: UnityEvent and UnityAction, with persistent calls set from views.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    /// <summary>
    /// UnityEvent with zero or one argument. Invoke runs the stored persistent calls, each found on
    /// its target by method name and parameter count through reflection, and then the delegates
    /// added at run time with AddListener.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public enum PersistentListenerMode { EventDefined = 0, Void = 1, Object = 2, Int = 3, Float = 4, String = 5, Bool = 6 }

    /// A call stored with the event (Unity's serialized listener): a method of the target object, called with a fixed
    /// argument or with the event's own. Serialized fields only, so Instantiate copies it and remaps its target.
    [Serializable]
    public sealed class PersistentCall
    {
        public Object target;
        public string methodName;
        public PersistentListenerMode mode;
        public object argument;

        internal void Invoke(object[] eventArgs)
        {
            if (target == null || string.IsNullOrEmpty(methodName)) return;
            MethodInfo m = Find(target.GetType(), methodName, mode == PersistentListenerMode.Void ? 0 : 1);
            if (m == null) throw new MissingMethodException(target.GetType().Name, methodName);
            object[] args = null;
            if (mode == PersistentListenerMode.EventDefined) args = new[] { eventArgs.Length > 0 ? eventArgs[0] : Default(m.GetParameters()[0].ParameterType) };
            else if (mode != PersistentListenerMode.Void) args = new[] { argument };
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) return m;
            return null;
        }
        static object Default(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] internal List<Delegate> runtimeCalls = new List<Delegate>();

        public int GetPersistentEventCount() { return m_PersistentCalls.Count; }
        public Object GetPersistentTarget(int index) { return m_PersistentCalls[index].target; }
        public string GetPersistentMethodName(int index) { return m_PersistentCalls[index].methodName; }
        public void RemoveAllListeners() { runtimeCalls.Clear(); }
        internal void AddPersistentCall(PersistentCall call) { m_PersistentCalls.Add(call); }

        protected void AddCall(Delegate d) { if (d != null) runtimeCalls.Add(d); }
        protected void RemoveCall(Delegate d) { int i = runtimeCalls.LastIndexOf(d); if (i >= 0) runtimeCalls.RemoveAt(i); }

        /// Persistent calls first, then the listeners added at run time, over a snapshot (as the engine does).
        protected void InvokeAll(object[] args, Action<Delegate> runtime)
        {
            foreach (PersistentCall p in m_PersistentCalls.ToArray()) p.Invoke(args);
            foreach (Delegate d in runtimeCalls.ToArray()) runtime(d);
        }
        public override string ToString() { return base.ToString() + " " + GetType().FullName; }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }
        public void Invoke() { InvokeAll(Array.Empty<object>(), d => ((UnityAction)d)()); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
        public void Invoke(T0 arg0) { InvokeAll(new object[] { arg0 }, d => ((UnityAction<T0>)d)(arg0)); }
    }
}
