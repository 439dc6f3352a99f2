using System.Collections.Generic;

/// <summary>
/// A listener of the event bus. Arguments arrive boxed as they were emitted.
/// </summary>
public delegate void EventCallBack(params object[] args);

/// <summary>
/// The global string-keyed event bus. UEventEmitter's On, Off and Emit go through the same instance.
/// A listener may On, Off or Emit while an event is being sent; one removed during a send is not called.
/// </summary>
public class EventDispatcher
{
    static readonly EventDispatcher _instance = new EventDispatcher();
    public static EventDispatcher Instance { get { return _instance; } }

    readonly Dictionary<string, List<EventCallBack>> _listeners = new Dictionary<string, List<EventCallBack>>();

    public void On(string eventName, EventCallBack callBack)
    {
        List<EventCallBack> list;
        if (!_listeners.TryGetValue(eventName, out list))
        {
            list = new List<EventCallBack>();
            _listeners[eventName] = list;
        }
        if (!list.Contains(callBack))
            list.Add(callBack);
    }

    public void Off(string eventName, EventCallBack callBack)
    {
        List<EventCallBack> list;
        if (_listeners.TryGetValue(eventName, out list))
            list.Remove(callBack);
    }

    public void Emit(string eventName, params object[] args)
    {
        List<EventCallBack> list;
        if (!_listeners.TryGetValue(eventName, out list))
            return;
        foreach (EventCallBack callBack in list.ToArray())
        {
            if (list.Contains(callBack))
                callBack(args);
        }
    }
}
