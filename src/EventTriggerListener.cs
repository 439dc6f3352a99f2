using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Calls onDown and onUp with this GameObject when a pointer goes down or up on it.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onDown;
    public VoidDelegate onUp;

    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }
}
