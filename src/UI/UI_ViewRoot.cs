/*
 * Container view that routes keyed data to child views. At Awake the editor-filled Views list is
 * indexed by each child's Name. SetData then passes each dictionary value to the child whose name
 * matches the key, and ResetValueSelf resets every indexed child. CollectChildView fills Views
 * from the hierarchy while editing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// View的子界面集合类,此类不需要界面资源，因为是用于收集ChildView用的容器
    /// 例如一个List界面，他的ItemView为Root类型，可以么对应并钩取这这些子界面
    public class UI_ViewRoot : UI_ViewBase
    {
        /// <summary>
        /// Built once in FetchComponents; two views sharing a Name make Dictionary.Add throw there.
        /// </summary>
        private readonly Dictionary<string, UI_ViewBase> m_Views = new Dictionary<string, UI_ViewBase>();

        // Editor使用的界面集合
        public List<UI_ViewBase> Views = new List<UI_ViewBase>();

        protected override void FetchComponents()
        {
            for (int i = 0; i < Views.Count; i++)
            {
                UI_ViewBase uiViewBase = Views[i];
                m_Views.Add(uiViewBase.Name, uiViewBase);
            }
        }

        [ContextMenu("ldasjflas")]
        public void TestSetData()
        {
            var data = new Dictionary<string, object>();
            data.Add("2", 123);
            data.Add("1", 321);

            SetData(data);
        }

        public override void SetData(object data)
        {
            // Data that is not a dictionary is ignored, and keys with no matching view are
            // skipped.
            Dictionary<string, object> userData = data as Dictionary<string, object>;
            if (userData == null)
            {
                return;
            }

            foreach (KeyValuePair<string, object> kv in userData)
            {
                if (m_Views.ContainsKey(kv.Key))
                {
                    UI_ViewBase view = m_Views[kv.Key];
                    view.SetData(kv.Value);
                }
            }
        }

        public override void ResetValueSelf()
        {
            foreach (KeyValuePair<string, UI_ViewBase> kv in m_Views)
            {
                kv.Value.ResetValueSelf();
            }
        }

        /////////////////////////////////////////////////////////////////////
        /// Editor Auto Fill
        [ContextMenu("CollectChildView")]
        public void CollectChildView()
        {
            // Breadth-first walk through descendants. A child with no view is searched deeper. A
            // view is recorded, and its children are searched too unless its type is exactly
            // UI_ViewRoot. Because the test is exact, a UI_ViewLuaBinder's children are still
            // collected here.
            Queue<Transform> queue = new Queue<Transform>();
            queue.Enqueue(transform);

            while (queue.Count > 0)
            {
                Transform parent = queue.Dequeue();

                foreach (Transform trans in parent)
                {
                    UI_ViewBase child = trans.GetComponent<UI_ViewBase>();
                    if (child == null)
                    {
                        queue.Enqueue(trans);
                        continue;
                    }

                    // Appends without clearing Views first, so each run adds to what earlier runs
                    // collected.
                    Views.Add(child);
                    if (child.GetType() != typeof (UI_ViewRoot))
                    {
                        // Editor内生成的界面树会有问题（prefab生成是剖析过的即无）
                        queue.Enqueue(trans);
                    }
                }
            }
        }
    }
}
