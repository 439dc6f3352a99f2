// Part of the stand-in for the Unity engine: the Android Java bridge as on a non-Android platform (constructing works, calls return the default).
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        internal readonly string className;

        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// A C# object standing for a Java interface: the Java side calls its methods by name through Invoke.
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            args = args ?? new object[0];
            for (Type t = GetType(); t != null && t != typeof(AndroidJavaProxy); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == methodName && m.GetParameters().Length == args.Length)
                        return m.Invoke(this, args) as AndroidJavaObject;
            throw new Exception("No such proxy method: " + GetType() + "." + methodName);
        }
    }
}
