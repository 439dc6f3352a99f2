// Part of the stand-in for the Unity engine: GameObject, Component and Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Objects, components and behaviours keep their parts in plain lists and hand each change of
    /// life to Runtime. Constructing a root registers it, Attach adds each MonoBehaviour to
    /// Runtime.behaviours, and AddComponent wakes a new component on an active object. SetActive,
    /// enabled and DestroyNow report through Runtime.ChangeActivation, EnableChanged and Retire,
    /// and component lookups skip components marked destroyed.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool dontDestroy;
        internal bool isAsset;
        Transform _transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, true) { }
        public GameObject(string name, params Type[] types) : this(name)
        {
            foreach (Type t in types) AddComponent(t);
        }
        internal GameObject(string name, bool rect, bool root)
        {
            this.name = name;
            _transform = rect ? new RectTransform() : new Transform();
            Attach(_transform);
            if (root) Runtime.AddRoot(this);
        }

        internal void Attach(Component c)
        {
            c.gameObjectField = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Runtime.behaviours.Add(mb);
        }

        internal void ReplaceTransform(Transform t)
        {
            components[components.IndexOf(_transform)] = t;
            t.gameObjectField = this;
            _transform = t;
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept here, unlike Unity, which takes only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when a tag is set that
        /// is not defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool isStatic { get; set; }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            Runtime.ChangeActivation(this, () => activeSelfField = value);
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform))
            {
                if (!(transform is RectTransform)) transform.ConvertTo(new RectTransform());
                return transform;
            }
            // RequireComponent on the type is not honoured here, unlike Unity, which also adds the
            // components it names.
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy && !isAsset) Runtime.AwakeComponent(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
        public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
        public T[] GetComponents<T>() { return components.OfType<T>().Where(c => !((Component)(object)c).destroyed).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public Component GetComponentInChildren(Type type) { return SelfAndDescendants().Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return SelfAndDescendants().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return SelfAndDescendants().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents(type)).ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject g in child.gameObject.SelfAndDescendants())
                    yield return g;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) received |= Runtime.Call(c, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>
        /// The options argument is ignored and each object is sent DontRequireReceiver, so no error
        /// is logged even when nothing receives, unlike Unity with RequireReceiver.
        /// </summary>
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (GameObject g in SelfAndDescendants().Where(g => g.activeInHierarchy).ToArray())
                g.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject root in Runtime.roots.ToArray())
            {
                if (!root.activeInHierarchy) continue;
                if (parts.Length > 1 || name.StartsWith("/"))
                {
                    if (root.name != parts[0]) continue;
                    Transform t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                else
                {
                    GameObject g = root.SelfAndDescendants().FirstOrDefault(x => x.name == name && x.activeInHierarchy);
                    if (g != null) return g;
                }
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Runtime.roots.ToArray().SelectMany(r => r.SelfAndDescendants()).Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            Runtime.ChangeActivation(this, () => { }, leaving: true);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (Component c in components.ToArray())
                if (c is Transform) c.destroyed = true; else c.DestroyNow();
            transform.SetParentRaw(null);
            Runtime.roots.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;

        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField?.transform; } }
        public override string name { get { return gameObjectField?.name ?? base.name; } set { if (gameObjectField != null) gameObjectField.name = value; else base.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return gameObject.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.BroadcastMessage(methodName, value, options); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform && !gameObject.destroyed) { Object.DestroyImmediate(gameObject); return; }
            if (this is MonoBehaviour mb) Runtime.Retire(mb);
            gameObjectField?.components.Remove(this);
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour mb) Runtime.EnableChanged(mb);
            }
        }
        public bool isActiveAndEnabled { get { return enabledField && gameObject != null && gameObject.activeInHierarchy; } }
    }
}
