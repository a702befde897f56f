/*
 * Text label view that formats incoming data through the Text format string into the Text
 * component on the same GameObject.
 */
using UnityEngine.UI;

namespace UI
{
    /// 标签范例
    public class UI_ViewLabel : UI_ViewBase
    {

        public string Text = "{0}";

        Text m_Text;

        protected override void FetchComponents()
        {
            m_Text = gameObject.GetComponent<Text>();

        }

        public override void SetData(object data)
        {
            base.SetData(data);
            if (m_Text == null)
            {
                return;
            }

            if (data == null)
            {
                ResetValueSelf();
                return;
            }

            // With the default "{0}" and data 42, the label shows 42; with a format of "HP {0}",
            // it shows HP 42.
            m_Text.text = string.Format(Text, data);
        }

        public override void ResetValueSelf()
        {
            if (m_Text == null)
            {
                return;
            }
            // Null data or a reset fills each {0} in the format with an empty string.
            m_Text.text = string.Format(Text, string.Empty);
        }

        [UnityEngine.ContextMenu("ldasjflas")]
        public void TestSetData()
        {
            SetData(128374);
        }
    }
}
