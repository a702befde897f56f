/*
 * Tracks time elapsed toward a duration. Init resets it, Update adds time clamped at the duration,
 * and Percentage reports progress from 0 to 1.
 */
using System;

namespace UI
{
    public class UI_TimeLerp
    {
        protected float m_Duration;
        protected float m_CurrentTime;

        public virtual void Init(float duration)
        {
            m_Duration = duration;
            m_CurrentTime = 0;
        }

        public virtual void Update(float time)
        {
            m_CurrentTime += time;
            if (m_CurrentTime > m_Duration)
                m_CurrentTime = m_Duration;
        }

        public bool IsFinish()
        {
            // The clamp makes this exact: with duration 2, five updates of 0.5 end at 2, so it
            // reports finished.
            return Math.Abs(m_CurrentTime - m_Duration) < float.Epsilon;
        }

        public float Percentage
        {
            get
            {
                //防止分母为0
                if (Math.Abs(m_Duration) < float.Epsilon)
                    return 1f;

                return m_CurrentTime / m_Duration;
            }

        }

    }
}
