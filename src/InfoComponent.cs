using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-object values by key (the keys are PacObjInfo's). A number stored as one type reads back
/// as another (an int stored, a float read).
/// </summary>
public class InfoComponent : MonoBehaviour
{
    Dictionary<string, object> m_dicInfo = new Dictionary<string, object>();

    public void SetInfo<T>(string key, T value)
    {
        m_dicInfo[key] = value;
    }

    public bool TryGetInfo<T>(string key, out T value)
    {
        object obj;
        if (m_dicInfo.TryGetValue(key, out obj))
        {
            if (obj is T)
            {
                value = (T)obj;
                return true;
            }
            if (obj is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
            {
                value = (T)Convert.ChangeType(obj, typeof(T));
                return true;
            }
        }
        value = default(T);
        return false;
    }

    public T GetInfo<T>(string key, T def)
    {
        T value;
        return TryGetInfo(key, out value) ? value : def;
    }

    public T GetInfo<T>(string key)
    {
        return GetInfo(key, default(T));
    }
}
