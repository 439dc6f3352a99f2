// Stand-in for PlayMaker: the action bases (FsmStateAction, ComponentAction<T>) that PlayMakerFSM's states run, and
// the SendMessage action, which calls a method by name.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    [Serializable]
    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; set; }
        public GameObject Owner { get; set; }
        public bool Finished { get; internal set; }

        public virtual void Reset() { }
        public virtual void OnEnter() { }
        public virtual void OnUpdate() { }
        public void Finish() { Finished = true; }

        protected static UnityEngine.Object[] FindObjectsOfType(Type type) { return UnityEngine.Object.FindObjectsOfType(type); }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    public abstract class ComponentAction<T> : FsmStateAction where T : Component
    {
        GameObject cachedGameObject;
        protected T cachedComponent;

        protected bool UpdateCache(GameObject go)
        {
            if (go == null) return false;
            if (cachedComponent == null || cachedGameObject != go)
            {
                cachedGameObject = go;
                cachedComponent = go.GetComponent<T>();
                if (cachedComponent == null) Debug.LogWarning("Missing component: " + typeof(T).FullName + " on: " + go.name);
            }
            return cachedComponent != null;
        }

        protected Rigidbody rigidbody { get { return cachedComponent as Rigidbody; } }
    }

    public class SendMessage : FsmStateAction
    {
        public FsmOwnerDefault gameObject = new FsmOwnerDefault();
        public string functionName;
        public string parameter;

        /// <summary>
        /// This stub sends only a string parameter (or none) to the chosen object itself, using
        /// Unity's default RequireReceiver, unlike PlayMaker's action, which takes a FunctionCall
        /// with a delivery mode and send options.
        /// </summary>
        public override void OnEnter()
        {
            GameObject go = gameObject.OwnerOption == OwnerDefaultOption.UseOwner ? Owner : gameObject.GameObject.Value;
            if (parameter == null) go.SendMessage(functionName);
            else go.SendMessage(functionName, parameter);
            Finish();
        }
    }
}
