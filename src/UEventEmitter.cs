using UnityEngine;

/// <summary>
/// Base of the components that listen to and emit events. It declares no engine messages, so the
/// subclasses' own Awake, Start, OnEnable, OnDisable and OnDestroy stay theirs.
/// </summary>
public class UEventEmitter : MonoBehaviour
{
    public void On(string eventName, EventCallBack callBack)
    {
        EventDispatcher.Instance.On(eventName, callBack);
    }

    public void Off(string eventName, EventCallBack callBack)
    {
        EventDispatcher.Instance.Off(eventName, callBack);
    }

    public void Emit(string eventName, params object[] args)
    {
        EventDispatcher.Instance.Emit(eventName, args);
    }
}
