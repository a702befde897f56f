/*
 * Gives objects rising sort orders as they start: each takes one more than the last registered
 * instance, or 1 if none is registered. UI objects get the order on a new Canvas with overriding
 * sorting, and others put it on every child Renderer. Disabling an object removes it from the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Depth : MonoBehaviour
{
    private static readonly List<UI_Depth> rsmUIDepths = new List<UI_Depth>();
    private int m_Order;
    public bool IsUI = false;

    void Start()
    {
        m_Order = GetNextDepth();

        //如果为UI模块需要使用Canvas的SortingOrder
        if (IsUI)
        {
            var canvas = GetComponent<Canvas>();
            // An existing Canvas is left as it is, and this order is not applied to it.
            if (canvas == null)
            {
                canvas = gameObject.AddComponent<Canvas>();
                canvas.overrideSorting = true;
                canvas.sortingOrder = m_Order;
            }
        }
        else
        {
            //如果为场景物体,需要把Renderer作为Order
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                Renderer rend = renderers[i];
                rend.sortingOrder = m_Order;
            }
        }
        rsmUIDepths.Add(this);
    }

    private static int GetNextDepth()
    {
        if (rsmUIDepths.Count == 0)
            return 1;

        // With 1, 2 and 3 registered, disabling 2 still gives 4 next, while disabling 3 gives 3.
        UI_Depth depth = rsmUIDepths[rsmUIDepths.Count - 1];

        return depth.m_Order + 1;
    }

    void OnDisable()
    {
        for (int i = 0; i < rsmUIDepths.Count; i++)
        {
            UI_Depth depth = rsmUIDepths[i];
            if (depth == this)
            {
                rsmUIDepths.RemoveAt(i);
                break;
            }
        }
    }
}
