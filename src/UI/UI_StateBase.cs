/*
 * Base class for components that react to a UI_Controller. On first registration the subclass
 * fetches its components, then a handler is attached to the controller's OnChange. That handler
 * runs once straight away so the initial state is applied. On each change, the controller's
 * current control name is passed to the overridable OnControllerChanged, where subclasses test it
 * against WhenNames. Registration can happen in Awake, or earlier through UI_StateAwaker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    [Serializable]
    public class UI_StateBase : MonoBehaviour
    {
        public UI_Controller Controller;
        public List<string> WhenNames;
        /// <summary>
        /// Guards RegistEvent so that Awake and an outside call together attach the handler only
        /// once.
        /// </summary>
        private bool m_Inited = false;

        void Awake()
        {
            RegistEvent();
        }

        public void RegistEvent()
        {
            if (m_Inited)
            {
                return;
            }
            m_Inited = true;
            // Fetched first, so the initial callback below already finds the subclass's components.
            FetchComponents();
            if (Controller != null)
            {
                Controller.OnChange.Add(HandleControllerChanged);
                // Runs immediately so the state matches the controller's current control before
                // any change happens.
                HandleControllerChanged(null, null);
            }
        }

        void OnDestroy()
        {
            // The controller may outlive this state; it stops calling it.
            if (Controller != null)
            {
                Controller.OnChange.Remove(HandleControllerChanged);
            }
        }

        void HandleControllerChanged(GameObject sender, UI_EventContext data)
        {
            if (Controller == null)
            {
                return;
            }

            // Subclasses receive only the control name; the sender and the context are dropped
            // here.
            OnControllerChanged(Controller.CurrentControlInfo.Name);
        }

        public bool HasControlName(string findName)
        {
            // Uses an exact, case-sensitive string comparison, and requires WhenNames to be
            // non-null.
            for (int i = 0; i < WhenNames.Count; i++)
            {
                var controlName = WhenNames[i];
                if (controlName == findName)
                {
                    return true;
                }
            }
            return false;
        }

        protected virtual void FetchComponents()
        {
        }

        protected virtual void OnControllerChanged(string controlName)
        {

        }

        [ContextMenu("Init")]
        public void EditorInit()
        {
            OnEditorInit();
        }

        protected virtual void OnEditorInit()
        {

        }

        [ContextMenu("SetAllControlNameFromGameName")]
        public void SetAllControlNameFromGameName()
        {
            // Applies to every UI_StateBase on this GameObject, replacing each one's WhenNames
            // with a single entry: the GameObject's name.
            var stateBases = gameObject.GetComponents<UI.UI_StateBase>();
            foreach (var stateBase in stateBases)
            {
                stateBase.WhenNames.Clear();
                stateBase.WhenNames.Add(gameObject.name);
            }
        }
    }
}
