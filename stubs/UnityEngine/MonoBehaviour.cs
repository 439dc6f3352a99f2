// Part of the stand-in for the Unity engine: MonoBehaviour with coroutines and Invoke, and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float _until;
        public WaitForSecondsRealtime(float time) { _until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < _until; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting { get { return !_predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitWhile(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting { get { return _predicate(); } }
    }

    /// A running coroutine: a stack of enumerators, the innermost on top.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeAt;
        internal Coroutine waitingFor;
        internal object waitingOn;
        internal bool endOfFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Ready
        {
            get
            {
                if (waitingFor != null && !waitingFor.done) return false;
                if (waitingOn is IEnumerator custom && !(waitingOn is Coroutine) && custom.MoveNext()) return false;
                return Time.time >= resumeAt;
            }
        }

        /// Runs until the next yield; returns false when finished.
        internal void Advance()
        {
            waitingFor = null; waitingOn = null; resumeAt = 0; endOfFrame = false;
            while (stack.Count > 0 && !done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; break; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is WaitForSeconds w) { resumeAt = Time.time + w.seconds; return; }
                if (y is Coroutine c) { waitingFor = c; return; }
                if (y is WaitForEndOfFrame) { endOfFrame = true; return; }
                if (y is CustomYieldInstruction || y is IYieldHost) { waitingOn = y; return; }
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                // A null, a WaitForFixedUpdate or any other value ends the step here with no wait
                // set, whereas Unity resumes a coroutine that yielded WaitForFixedUpdate only
                // after the next fixed update.
                return;
            }
            done = true;
        }
    }

    /// A yield value (WWW, AsyncOperation) that is waited on until it reports done.
    internal interface IYieldHost : IEnumerator { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awakened, started, enableNotified;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<Invocation> invocations = new List<Invocation>();

        internal sealed class Invocation
        {
            public string method;
            public float at, repeat;
        }

        /// <summary>
        /// This property starts as false, while Unity's useGUILayout starts as true.
        /// </summary>
        public bool useGUILayout { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
        internal Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            var c = new Coroutine(this, routine, methodName);
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            c.Advance();
            if (c.done) coroutines.Remove(c);
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Runtime.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return StartCoroutine((IEnumerator)m.Invoke(this, args), methodName);
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public void StopCoroutine(string methodName) { Stop(c => c.methodName == methodName); }
        public void StopCoroutine(IEnumerator routine) { Stop(c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
        public void StopAllCoroutines() { Stop(c => true); }
        void Stop(Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(which).ToArray()) { c.done = true; coroutines.Remove(c); }
        }

        public void Invoke(string methodName, float time) { invocations.Add(new Invocation { method = methodName, at = Time.time + time, repeat = -1 }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invocations.Add(new Invocation { method = methodName, at = Time.time + time, repeat = repeatRate });
        }
        public void CancelInvoke() { invocations.Clear(); }
        public void CancelInvoke(string methodName) { invocations.RemoveAll(i => i.method == methodName); }
        public bool IsInvoking(string methodName) { return invocations.Any(i => i.method == methodName); }
        public bool IsInvoking() { return invocations.Count > 0; }

        public static void print(object message) { Debug.Log(message); }
    }
}
