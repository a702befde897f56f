/*
 * Base view class. Awake runs the overridable FetchComponents, and SetData stores the latest data;
 * subclasses override these and ResetValueSelf to bind values.
 */
using UnityEngine;

namespace UI
{
    /// View的界面基类
    public class UI_ViewBase : MonoBehaviour
    {
        public string Name;

        public int Id;

        private object m_Data;

        public void Awake()
        {
            FetchComponents();
        }

        protected virtual void FetchComponents()
        {

        }

        public virtual void SetData(object data)
        {
            m_Data = data;
        }

        public virtual void ResetValueSelf()
        {

        }
    }
}
