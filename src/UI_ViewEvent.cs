/*
 * Event registry for one GameObject. Handlers are kept in lists indexed by the integer value of
 * EUIEvent, and each list is created on first registration. InvokeEvent calls every handler in
 * registration order, passing this GameObject and the event data. Pointer clicks raise OnClick.
 * Handlers come either from C# delegates with an optional removal key, or from Lua functions with
 * fixed extra arguments.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;

/// View的事件
public class UI_ViewEvent : EventTriggerListener
{
    /// <summary>
    /// Sparse array indexed by (int)EUIEvent; a slot stays null until an event of that type is
    /// registered.
    /// </summary>
    private List<UI_EventTrigger>[] m_EventTriggers;

    public override void OnPointerClick(PointerEventData eventData)
    {
        InvokeEvent(EUIEvent.OnClick);
    }

    public void RemoveEvent(EUIEvent eventType, string key)
    {
        var triggers = FindUIEventTriggers(eventType);
        if (triggers == null)
        {
            return;
        }

        for (int i = 0; i < triggers.Count; i++)
        {
            var trigger = triggers[i];
            if (trigger.Key == key)
            {
                triggers.RemoveAt(i);
                // Steps back after a removal so the element that shifted into slot i is checked as
                // well.
                i = i - 1;
            }
        }
    }

    /// <summary>
    /// Null handlers are ignored, and the same handler can be registered more than once.
    /// </summary>
    public void RegistEvent(EUIEvent eventType, Action<GameObject, object> eventHandle, string key = null)
    {
        if (eventHandle == null)
        {
            return;
        }

        var triggers = PrepareRegistEvent(eventType);

        UI_EventTrigger trigger = new UI_EventTrigger();
        trigger.EuiEvent = eventType;
        trigger.EventHandle = eventHandle;
        // A null key is allowed, and RemoveEvent with a null key removes every handler added
        // without a key.
        trigger.Key = key;
        triggers.Add(trigger);
    }

    public void RegistEvent(EUIEvent eventType, LuaFunction luaFunction, params object[] arguments)
    {
        if (luaFunction == null)
        {
            return;
        }

        var triggers = PrepareRegistEvent(eventType);

        UI_EventTrigger trigger = new UI_EventTrigger();
        trigger.EuiEvent = eventType;
        // Lua triggers get no key, so RemoveEvent with a null key removes them as well.
        trigger.EventHandle = (go, data) =>
        {
            List<object> allArgs = new List<object>();
            if (arguments.Length > 0)
            {
                // The extra arguments are added as a single array element rather than spread out,
                // so Lua receives (arguments, go, data); with no extras it receives (go, data).
                allArgs.Add(arguments);
            }
            allArgs.Add(go);
            allArgs.Add(data);
            luaFunction.Call(allArgs.ToArray());
        };
        triggers.Add(trigger);
    }

    private List<UI_EventTrigger> PrepareRegistEvent(EUIEvent eventType)
    {
        int index = (int)eventType;
        if (m_EventTriggers == null)
        {
            // The first allocation is just large enough for this index; for example, a first event
            // with value 3 gives length 4.
            m_EventTriggers = new List<UI_EventTrigger>[index + 1];
        }

        // Grows to exactly index + 1 and copies the existing slots, so event types with larger
        // values extend the array later.
        if (m_EventTriggers.Length <= index)
        {
            List<UI_EventTrigger>[] newEventTriggers = new List<UI_EventTrigger>[index + 1];

            for (int i = 0; i < m_EventTriggers.Length; i++)
            {
                newEventTriggers[i] = m_EventTriggers[i];
            }

            m_EventTriggers = newEventTriggers;
        }

        var triggers = m_EventTriggers[index];
        if (triggers == null)
        {
            triggers = new List<UI_EventTrigger>();
            m_EventTriggers[index] = triggers;
        }

        return triggers;
    }

    private List<UI_EventTrigger> FindUIEventTriggers(EUIEvent eventType)
    {
        if (m_EventTriggers == null)
        {
            return null;
        }

        int index = (int)eventType;
        // Types that were never registered or lie past the array return null, which callers treat
        // as having no handlers.
        if (m_EventTriggers.Length > index)
        {
            return m_EventTriggers[index];
        }

        return null;
    }

    public void InvokeEvent(EUIEvent eventType, object data = null)
    {
        var triggers = FindUIEventTriggers(eventType);
        if (triggers == null)
        {
            return;
        }

        for (int i = 0; i < triggers.Count; i++)
        {
            var trigger = triggers[i];
            if (trigger.EventHandle == null)
            {
                continue;
            }
            trigger.EventHandle(gameObject, data);
        }
    }
}
