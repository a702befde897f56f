/*
 * One registered handler: its event type, its callback and an optional removal key.
 */
using System;
using UnityEngine;

public class UI_EventTrigger
{
    public EUIEvent EuiEvent;

    public Action<GameObject, object> EventHandle;

    public string Key;
}
