/*
 * Sets the alpha of this GameObject's Image to Alpha while the controller's current control name
 * is in WhenNames. Otherwise it restores the alpha the Image had when components were fetched.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UI_StateAlpha : UI_StateBase
    {
        [Range(0, 1)]
        public float Alpha;

        private Image m_Image;
        /// <summary>
        /// Captured once in FetchComponents and used as the fallback alpha for control names that
        /// do not match.
        /// </summary>
        private float m_StartAlpha;

        protected override void FetchComponents()
        {
            m_Image = gameObject.GetComponent<Image>();

            if (m_Image != null)
            {
                m_StartAlpha = m_Image.color.a;
            }
        }

        protected override void OnControllerChanged(string controlName)
        {
            if (m_Image == null)
            {
                return;
            }

            var canSet = HasControlName(controlName);
            if (canSet)
            {
                SetAlpha(Alpha);
            }
            else
            {
                SetAlpha(m_StartAlpha);
            }
        }

        private void SetAlpha(float alpha)
        {
            if (m_Image != null)
            {
                Color currColor = m_Image.color;
                // Color is a struct, so a copy is edited and then written back to the Image.
                currColor.a = alpha;
                m_Image.color = currColor;
            }
        }

        protected override void OnEditorInit()
        {
            // Editor menu action that seeds Alpha from the Image's present alpha.
            FetchComponents();
            if (m_Image != null)
            {
                Alpha = m_Image.color.a;
            }
        }
    }
}
