/*
 * Base for UI components. Awake calls the overridable FecthComponents hook, SetData stores any
 * object in Value, and ResetValue is an empty hook for subclasses.
 */
using System;
using UnityEngine;

public class UI_ComponentBase : UI_ViewEvent
{
    /// <summary>
    /// Looks the component up on every access.
    /// </summary>
    public RectTransform RectTransform { get{ return gameObject.GetComponent<RectTransform>(); } }
    public virtual object Value { get; protected set; }

    protected virtual void Awake()
    {
        FecthComponents();
    }

    /// <summary>
    /// 在Awake和RectTransform有效之前赋值
    /// </summary>
    protected virtual void FecthComponents() 
    { 

    }

    public virtual void SetData(System.Object data)
    {
        Value = data;
    }

    /// <summary>
    /// 当超出索引时需要重置值
    /// </summary>
    public virtual void ResetValue()
    {
      
    }
}
