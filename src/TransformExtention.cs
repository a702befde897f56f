/*
 * Extension methods on Transform. FindParent climbs the ancestor chain, starting at the direct
 * parent and skipping the transform itself, and returns the first component of the requested type,
 * or null if none is found. GetChildren copies the GameObjects of the direct children into a new
 * list in sibling order.
 */
using System.Collections.Generic;
using UI;
using UnityEngine;

public static class TransformExtention
{
    public static TType FindParent<TType>(this Transform transform) where TType : MonoBehaviour
    {
        if (transform == null)
        {
            return null;
        }

        var parent = transform.parent;
        while (parent != null)
        {
            var component = parent.GetComponent<TType>();
            if (component != null)
            {
                return component;
            }

            parent = parent.parent;
        }

        return null;
    }

    public static List<GameObject> GetChildren(this Transform transform)
    {
        List<GameObject> list = new List<GameObject>();

        for (int i = 0; i < transform.childCount; i++)
        {
            list.Add(transform.GetChild(i).gameObject);
        }

        return list;
    }
}
