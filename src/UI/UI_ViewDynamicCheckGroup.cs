/*
 * Radio-style check group built on a recycling grid. Items are reused across data indices, so the
 * selection is tracked by index rather than by item. Each render re-applies the checked state for
 * that index and re-hooks the item's controller. A change records the newly selected item together
 * with its index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UI_ViewDynamicCheckGroup : UI_RecycleGrid
    {
        public int SelectedIndex;
        private UI_ViewCheck m_CurrentSelectedItem;

        protected override void _OnRenderItem(int index, GameObject childItem)
        {
            UI_GridContext context = new UI_GridContext();
            context.Index = index;
            context.Data = m_Data[index];
            context.Item = childItem;

            UI_ViewCheck uiCheck = childItem.GetComponent<UI_ViewCheck>();
            // Removed before Select and added again afterwards, so the Select done during
            // rendering does not fire the handler and a recycled item never holds two copies of
            // it.
            uiCheck.Controller.OnChange.Remove(HandleCheckChanged);
            uiCheck.Select(index == SelectedIndex);

            if (index == SelectedIndex)
            {
                // Follows whichever pooled item is currently showing SelectedIndex.
                m_CurrentSelectedItem = uiCheck;
            }

            uiCheck.Controller.OnChange.Add(HandleCheckChanged);

            // Rendering is reported with the grid itself as the sender and the grid context as the
            // data.
            OnRenderItem.Call(gameObject, context);
        }

        void HandleCheckChanged(GameObject sender, UI_EventContext data)
        {
            UI_ViewCheck uiCheck = sender.GetComponent<UI_ViewCheck>();

            if (uiCheck == m_CurrentSelectedItem)
            {
                // The handler is detached around Select so that re-checking the current item does
                // not re-enter this method.
                uiCheck.Controller.OnChange.Remove(HandleCheckChanged);
                uiCheck.Select(true);
                uiCheck.Controller.OnChange.Add(HandleCheckChanged);
            }
            else
            {
                if (m_CurrentSelectedItem != null)
                {
                    m_CurrentSelectedItem.Controller.OnChange.Remove(HandleCheckChanged);
                    m_CurrentSelectedItem.Select(false);
                    m_CurrentSelectedItem.Controller.OnChange.Add(HandleCheckChanged);
                }

                m_CurrentSelectedItem = uiCheck;
                // Kept for the renders that follow, as items are recycled.
                SelectedIndex = sender.GetComponent<UI_RecycleGridItem>().Index;
            }
        }
    }
}
