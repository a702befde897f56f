/*
 * Wraps a value and calls OnValueChanged with it on every set, even when the new value equals the
 * old one.
 */
using System;

namespace UI
{
    public class PropertyBinder<TType>
    {
        private TType m_Value;
        public Action<TType> OnValueChanged;
        public TType Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;

                if (OnValueChanged != null)
                    OnValueChanged(m_Value);
            }
        }

    }
}
