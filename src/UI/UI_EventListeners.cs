/*
 * Ordered callback lists and the contexts passed to them. Set replaces every callback with one,
 * Add skips null but allows duplicates, Remove drops the first match, and Call invokes the
 * callbacks in insertion order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class UI_EventContext
    {
        public System.Object Data;
    }

    /// <summary>
    /// A context carrying an Index and an Item in addition to Data.
    /// </summary>
    public class UI_GridContext : UI_EventContext
    {
        public int Index;
        public System.Object Item;
    }

    public class UI_EventListeners
    {
        private readonly List<Action<GameObject, UI_EventContext>> m_Events = new List<Action<GameObject, UI_EventContext>>();

        public void Set(Action<GameObject, UI_EventContext> callback)
        {
            m_Events.Clear();
            Add(callback);
        }

        public void Clear()
        {
            m_Events.Clear();
        }

        public void Call(GameObject sender, UI_EventContext data)
        {
            for (int i = 0; i < m_Events.Count; i++)
            {
                Action<GameObject, UI_EventContext> action = m_Events[i];
                if (action == null)
                {
                    // Null entries are dropped during the call. Stepping i back keeps the entry
                    // that slides into this slot from being skipped.
                    m_Events.RemoveAt(i);
                    i--;
                    continue;
                }

                action(sender, data);
            }
        }

        public void Add(Action<GameObject, UI_EventContext> callback)
        {
            if (callback == null)
                return;

            m_Events.Add(callback);
        }

        public void Remove(Action<GameObject, UI_EventContext> callback)
        {
            m_Events.Remove(callback);
        }
    }
}
