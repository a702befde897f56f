/*
 * Gives an object click, enter and exit callbacks. Get reuses the listener already on the object
 * and adds one only when there is none, so repeated calls share one listener and its fields. Each
 * override passes the object to its delegate and does nothing while that delegate is null.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pointer events of one object as plain callbacks taking that object.
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);
    /// <summary>
    /// Assigning with = replaces any earlier handler, while += adds one.
    /// </summary>
    public VoidDelegate onClick;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;

    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
            listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(gameObject);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
            onEnter(gameObject);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null)
            onExit(gameObject);
    }
}
