/*
 * Puts a scrolling wrapper around a recycling grid. Data given to SetData is converted first if it
 * is a Lua array, then handed to the grid. The grid is pinned to the top-left of its parent, and
 * its render and click events are raised again through this view's own listeners. Any scroll
 * momentum is stopped once new data arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

namespace UI
{
    public class UI_ScrollView : UI_ComponentBase
    {
        /// <summary>
        /// When this is unset, SetData still stores the data and stops scrolling but skips all grid
        /// work.
        /// </summary>
        public UI_RecycleGrid Grid;
        UnityEngine.UI.ScrollRect m_ScrollRect;

        public UI_EventListeners OnRenderItem = new UI_EventListeners();
        public UI_EventListeners OnListItemClick = new UI_EventListeners();

        protected override void FecthComponents()
        {
            base.FecthComponents();
            // Looked up on this same GameObject; SetData calls StopMovement on it after every
            // update.
            m_ScrollRect = gameObject.GetComponent<ScrollRect>();
        }

        public int Count
        {
            get { return Grid.Count; }
        }

        public override void SetData(object data)
        {
            LuaTable luaTable = data as LuaTable;
            if (luaTable != null)
            {
                // A Lua array becomes a 0-based List<object>, so both the base class and the grid
                // see the converted list.
                data = UI_LuaHelper.LuaTable2List(luaTable);
            }
            base.SetData(data);
            if (Grid != null)
            {
                Grid.SetData(data);
                // Anchors the grid to the left and top edges at inset 0 while keeping its current
                // size, so each new data set starts at the top-left.
                Grid.RectTransform.SetInsetAndSizeFromParentEdge(
                    UnityEngine.RectTransform.Edge.Left,
                    0,
                    Grid.RectTransform.sizeDelta.x);
                Grid.RectTransform.SetInsetAndSizeFromParentEdge(
                    UnityEngine.RectTransform.Edge.Top,
                    0,
                    Grid.RectTransform.sizeDelta.y);

                Grid.OnRenderItem.Set(_OnRenderItem);
                Grid.OnListItemClick.Set(_HandleListItemClick);
            }

            m_ScrollRect.StopMovement();
        }

        void _HandleListItemClick(GameObject sender, UI_EventContext data)
        {
            OnListItemClick.Call(sender, data);
        }

        void _OnRenderItem(GameObject sender, UI_EventContext data)
        {
            OnRenderItem.Call(sender, data);
        }

        int m_DataCount = 0;

        [ContextMenu("Test")]
        void _Test()
        {
            // Each run of this menu action adds 100 more dummy entries: 100 the first time, then
            // 200, and so on.
            m_DataCount += 100;
            List<int> list = new List<int>();
            for (int i = 0; i < m_DataCount; i++)
            {
                list.Add(1);
            }

            SetData(list);
        }
    }
}
