/*
 * Forwards Unity EventSystem interface callbacks to public delegate fields, so other code can
 * react to an object's pointer, drag, select, scroll and submit events without subclassing. Each
 * interface method calls a private helper of the same or a similar name, which passes this game
 * object and a reduced argument to its delegate and does nothing when that delegate is unassigned.
 * Get attaches the component on demand, so a caller can fetch the listener and assign handlers in
 * one step.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Event system helper functions.
/// </summary>

[AddComponentMenu("Event/Event Trigger Listener")]
public class EventTriggerListener_Definy : MonoBehaviour,
    IDragHandler, IBeginDragHandler, IEndDragHandler,
    IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler,
    ISubmitHandler, ISelectHandler, IScrollHandler
{

    /// <summary>
    /// Each delegate shape takes the listener's own game object first, so one handler can serve
    /// several objects and tell them apart.
    /// </summary>
    public delegate void ObjectDelegate(GameObject go, GameObject draggedObject);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    #region Submit


    /// <summary>
    /// These are public fields, so assigning with = replaces any earlier handler while += chains
    /// another one onto it.
    /// </summary>
    public VoidDelegate onSubmit;
    void OnSubmit()
    {
        if (onSubmit != null) onSubmit(gameObject);
    }
    #endregion
    #region OnClick
    public VoidDelegate onClick;
    void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }
    #endregion
    #region OnDoubleClick
    public VoidDelegate onDoubleClick;
    void OnDoubleClick()
    {
        if (onDoubleClick != null)
            onDoubleClick(gameObject);
    }
    #endregion
    #region OnHover
    public BoolDelegate onHover;
    #endregion
    #region OnPress
    public BoolDelegate onPress;
    /// <summary>
    /// Receives true from OnPointerDown and false from OnPointerUp, so one handler sees both the
    /// press and the release.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (onPress != null)
            onPress(gameObject, isPressed);
    }
    #endregion
    #region OnSelect
    public BoolDelegate onSelect;
    void OnSelect(bool selected)
    {
        if (onSelect != null)
            onSelect(gameObject, selected);
    }
    #endregion
    #region OnScroll
    public FloatDelegate onScroll;
    /// <summary>
    /// Only the y component of scrollDelta reaches this helper; horizontal scroll is not forwarded.
    /// </summary>
    void OnScroll(float delta)
    {
        if (onScroll != null) onScroll(gameObject, delta);
    }
    #endregion
    #region OnBeginDrag
    public VoidDelegate onDragBegin;
    void OnDragBegin()
    {
        if (onDragBegin != null) onDragBegin(gameObject);
    }
    #endregion
    #region OnDrag
    public VectorDelegate onDrag;
    /// <summary>
    /// delta is the pointer movement since the previous drag event, in screen pixels, taken from
    /// PointerEventData.delta.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, delta);
        }
    }
    #endregion
    #region OnDragOver
    public VoidDelegate onDragOver;
    void OnDragOver()
    {
        if (onDragOver != null) onDragOver(gameObject);
    }
    #endregion
    #region OnDragOut
    public VoidDelegate onDragOut;
    void OnDragOut()
    {
        if (onDragOut != null) onDragOut(gameObject);
    }
    #endregion
    #region OnDragEnd
    public VoidDelegate onDragEnd;
    void OnDragEnd()
    {
        if (onDragEnd != null) onDragEnd(gameObject);
    }
    #endregion
    #region OnEnterOrExit
    public BoolDelegate onEnterOrExit;
    /// <summary>
    /// Pointer enter passes true and pointer exit passes false, so hover in and hover out arrive
    /// through this one delegate.
    /// </summary>
    void OnEnterOrExit(bool enOrex)
    {
        if (onEnterOrExit != null) onEnterOrExit(gameObject, enOrex);
    }
    #endregion

    #region IDragHandler

    /// <summary>
    /// Interface entry points called by the EventSystem; each one drops the event data except where
    /// a scroll or drag value is pulled out, and overload resolution picks the private helper with
    /// the shorter parameter list.
    /// </summary>
    public void OnSubmit(BaseEventData eventdata)
    {
        OnSubmit();
    }
    public void OnPointerClick(PointerEventData eventdata)
    {
        OnClick();
    }
    public void OnSelect(BaseEventData eventdata)
    {
        // A select event always reports the object as selected.
        OnSelect(true);
    }
    public void OnScroll(PointerEventData eventdata)
    {
        OnScroll(eventdata.scrollDelta.y);
    }

    /// <summary>
    /// Drag start and drag end reach onDragBegin and onDragEnd, whose names differ from the
    /// interface methods.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventdata)
    {
        OnDragBegin();
    }

    public void OnDrag(PointerEventData eventdata)
    {
        OnDrag(eventdata.delta);
    }

    public void OnEndDrag(PointerEventData eventdata)
    {
        OnDragEnd();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnPress(true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        OnPress(false);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        OnEnterOrExit(true);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        OnEnterOrExit(false);
    }
    #endregion
    /// <summary>
    /// Get or add an event listener to the specified game object.
    /// </summary>
    public static EventTriggerListener_Definy Get(GameObject go)
    {
        EventTriggerListener_Definy listener = go.GetComponent<EventTriggerListener_Definy>();
        // Reusing an existing listener means repeated Get calls on the same object share one set
        // of delegates instead of stacking components.
        if (listener == null) listener = go.AddComponent<EventTriggerListener_Definy>();
        return listener;
    }
}
