/*
 * On its own Awake, registers each listed state component, which can happen before those
 * components' Awake; RegistEvent's guard stops double registration.
 */
using System.Collections.Generic;
using UI;
using UnityEngine;

public class UI_StateAwaker : MonoBehaviour
{
    public List<UI.UI_StateBase> StateBases = new List<UI.UI_StateBase>();
    protected void Awake()
    {
        for (int i = 0; i < StateBases.Count; i++)
        {
            var stateBase = StateBases[i];
            stateBase.RegistEvent();
        }
    }
}
