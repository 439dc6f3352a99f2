// Part of the stand-in for the Unity engine: the object model's base (Object), with destroyed-equals-null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's HideFlags, this enum lacks the Flags attribute and every member but these
    /// three.
    /// </summary>
    public enum HideFlags { None = 0, HideAndDontSave = 61, DontSave = 52 }

    public class Object
    {
        static int _nextId;
        readonly int _id = ++_nextId;
        string _name;
        internal bool destroyed;
        internal bool destroyPending;

        /// <summary>
        /// After destruction the name is still returned, where Unity throws a
        /// MissingReferenceException.
        /// </summary>
        public virtual string name { get { return _name ?? ""; } set { _name = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return _id; }
        public override int GetHashCode() { return _id; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false); }
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays) { return Cloner.Clone(original, parent, worldPositionStays); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Cloner.Clone(original, null, false);
            Transform t = o is GameObject g ? g.transform : (o as Component)?.transform;
            // Clone has already run Runtime.Awaken on the copy before position and rotation are
            // set here, while Unity places the copy before its Awake runs.
            if (t != null) { t.position = position; t.rotation = rotation; }
            return o;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null || obj.destroyPending) return;
            if (t > 0f) { Runtime.Delay(t, () => Destroy(obj)); return; }
            obj.destroyPending = true;
            Runtime.pendingDestroy.Add(obj);
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored, while Unity will not destroy an asset unless it is
        /// true and logs an error instead.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (obj != null) obj.DestroyNow(); }
        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = target is GameObject g ? g.transform : (target as Component)?.transform;
            // A child object just flags the root of its hierarchy here, while Unity logs a warning
            // that DontDestroyOnLoad only works for root GameObjects.
            if (t != null) t.root.gameObject.dontDestroy = true;
        }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject root in Runtime.roots.ToArray())
                foreach (GameObject g in root.SelfAndDescendants())
                {
                    if (!g.activeInHierarchy) continue;
                    if (type.IsAssignableFrom(typeof(GameObject))) found.Add(g);
                    foreach (Component c in g.components)
                        if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
                }
            Array arr = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
            return (Object[])arr;
        }
    }

    /// Deep copy of a GameObject tree (Instantiate), with references inside the tree pointed at the copies.
    static class Cloner
    {
        public static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                CopyFields(so, copy, new Dictionary<Object, Object>());
                copy.name = so.name + "(Clone)";
                return copy;
            }
            GameObject source = original is GameObject g ? g : (original as Component)?.gameObject;
            // Any other Object, such as a Material, comes back as the original itself, while Unity
            // returns a new copy.
            if (source == null) return original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CopyTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
                else if (pair.Key is RectTransform rt) CopyFields(rt, pair.Value, map);
            if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
            else Runtime.AddRoot(clone);
            Runtime.Awaken(clone);
            return original is Component oc ? map[oc] : clone;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, src.transform is RectTransform, false);
            dst.activeSelfField = src.activeSelfField;
            dst.layer = src.layer;
            dst.tag = src.tag;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.name = c.name;
                if (c is Behaviour b) ((Behaviour)copy).enabledField = b.enabledField;
                dst.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParentRaw(dst.transform);
            }
            return dst;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        /// A [Serializable] class, or a class derived from one (a PlayMaker action), is copied by value.
        static bool Serializable(Type t) { return t != null && t != typeof(object) && (t.IsDefined(typeof(SerializableAttribute), false) || Serializable(t.BaseType)); }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(CopyValue(e, map));
                return copy;
            }
            if (v.GetType().IsValueType) return v;
            if (Serializable(v.GetType()) && v.GetType().GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(v.GetType());
                CopyFields(v, copy, map);
                return copy;
            }
            // A reference to another class, such as a Dictionary, is shared with the copy and
            // replaces what the copy's own initializer set, while Unity does not serialize such
            // fields, so its copy keeps its own.
            return v;
        }
    }
}
