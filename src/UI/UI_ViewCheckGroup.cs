/*
 * Radio-style group over a fixed list of checkboxes. At Awake the item at SelectedIndex is checked
 * and the rest are unchecked, and then the group listens to each item's controller. When an item
 * changes, the group re-checks it if it was already selected. Otherwise it unchecks the previous
 * selection and records the new item, so at most one item stays selected.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// 勾选标签范例
    public class UI_ViewCheckGroup : UI_ViewBase
    {
        public int SelectedIndex;
        public List<UI_ViewCheck> UIChecks = new List<UI_ViewCheck>();

        /// <summary>
        /// Source list for the AddTargetChildItems editor action; nothing reads it at runtime.
        /// </summary>
        public List<GameObject> EditorTargetLists = new List<GameObject>();
        private UI_ViewCheck m_CurrentSelectedItem;

        public UI_ViewCheck GetCurrentSelectedItem()
        {
            return m_CurrentSelectedItem;
        }

        protected override void FetchComponents()
        {
            base.FetchComponents();
            for (int i = 0; i < UIChecks.Count; i++)
            {
                UI_ViewCheck uiCheck = UIChecks[i];
                // An out-of-range SelectedIndex leaves every item unchecked and no item recorded
                // as current.
                uiCheck.Select(i == SelectedIndex);

                if (i == SelectedIndex)
                {
                    m_CurrentSelectedItem = uiCheck;
                }
            }

            // Listeners are attached only after the initial Select calls, so those calls never
            // reach HandleCheckChanged.
            for (int i = 0; i < UIChecks.Count; i++)
            {
                UI_ViewCheck uiCheck = UIChecks[i];
                uiCheck.Controller.OnChange.Add(HandleCheckChanged);
            }
        }

        void HandleCheckChanged(GameObject sender, UI_EventContext data)
        {
            UI_ViewCheck uiCheck = sender.GetComponent<UI_ViewCheck>();

            if (uiCheck == m_CurrentSelectedItem)
            {
                // The handler is detached around Select so that forcing the check back on does not
                // re-enter this method.
                uiCheck.Controller.OnChange.Remove(HandleCheckChanged);
                uiCheck.Select(true);
                uiCheck.Controller.OnChange.Add(HandleCheckChanged);
            }
            else
            {
                if (m_CurrentSelectedItem != null)
                {
                    // The same detach-and-reattach is used while unchecking the previously
                    // selected item.
                    m_CurrentSelectedItem.Controller.OnChange.Remove(HandleCheckChanged);
                    m_CurrentSelectedItem.Select(false);
                    m_CurrentSelectedItem.Controller.OnChange.Add(HandleCheckChanged);
                }

                m_CurrentSelectedItem = uiCheck;
            }
        }

        [ContextMenu("AddTargetChildItems")]
        public void AddTargetChildItems()
        {
            for (int i = 0; i < EditorTargetLists.Count; i++)
            {
                GameObject target = EditorTargetLists[i];
                // Only direct children are scanned, and entries are appended, so running this
                // twice lists the same items twice.
                List<GameObject> childrens = target.transform.GetChildren();

                for (int j = 0; j < childrens.Count; j++)
                {
                    GameObject childItem = childrens[j];

                    UI_ViewCheck check = childItem.GetComponent<UI_ViewCheck>();
                    if (check == null)
                    {
                        continue;
                    }

                    UIChecks.Add(check);
                }
            }
        }
    }
}
