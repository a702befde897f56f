/*
 * Switches among named states, each holding a list of Animations. ChangeControlByName makes the
 * first matching entry current, notifies OnChange listeners and can play that entry's animations.
 * Start applies the inspector's current state once without animation, unless a switch has already
 * run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class UI_Controller : MonoBehaviour
    {
        public UI_ControlInfo CurrentControlInfo;
        private bool m_Inited;

        public List<UI_ControlInfo> ControlInfos = new List<UI_ControlInfo>();
        public UI_EventListeners OnChange = new UI_EventListeners();

        /// <summary>
        /// Names stay unique: adding an existing name does nothing.
        /// </summary>
        public void AddControl(string controlName)
        {
            for (int i = 0; i < ControlInfos.Count; i++)
            {
                UI_ControlInfo info = ControlInfos[i];
                if (info.Name == controlName)
                    return;
            }
            UI_ControlInfo newInfo = new UI_ControlInfo();
            newInfo.Name = controlName;
            ControlInfos.Add(newInfo);
        }

        void Start()
        {
            Init();
        }

        private void Init()
        {
            if (m_Inited == false)
            {
                m_Inited = true;
                // CurrentControlInfo must be set here. The switch happens only if the matching
                // entry is a different object from it.
                ChangeControlByName(CurrentControlInfo.Name, false);
            }
        }

        /// <summary>
        /// Marks the controller initialized, so a switch before Start keeps Start from reapplying
        /// the initial state. An unknown name changes nothing.
        /// </summary>
        public void ChangeControlByName(string controlName, bool playAnimation = true)
        {
            m_Inited = true;
            for (int i = 0; i < ControlInfos.Count; i++)
            {
                UI_ControlInfo info = ControlInfos[i];
                if (info.Name == controlName)
                {
                    _InvokeOnChange(info, playAnimation);
                    break;
                }
            }
        }

        private void PlayAnimation(UI_ControlInfo uiControlInfo)
        {
            if (uiControlInfo.Animation == null)
                return;

            for (int i = 0; i < uiControlInfo.Animation.Count; i++)
            {
                Animation ani = uiControlInfo.Animation[i];
                if (ani != null)
                    ani.Play();
            }
        }

        private void _InvokeOnChange(UI_ControlInfo currentUIControlInfo, bool playAnimation)
        {
            if (OnChange == null)
                return;

            // Compared by reference, so reselecting the current entry raises no event and plays
            // nothing.
            if (currentUIControlInfo == CurrentControlInfo)
                return;

            CurrentControlInfo = currentUIControlInfo;

            // Listeners get only the sender and an empty context. They read the new state from
            // CurrentControlInfo, which is already assigned.
            OnChange.Call(gameObject, new UI.UI_EventContext());

            if(playAnimation)
                PlayAnimation(currentUIControlInfo);
        }
    }

    [Serializable]
    public class UI_ControlInfo
    {
        public string Name;
        public List<Animation> Animation = new List<UnityEngine.Animation>();
    }
}
