/*
 * Checkbox view driven by a UI_Controller that has two controls, one for checked and one for
 * unchecked. At Awake it finds or adds a UI_CheckController and a UI_Controller on the same
 * GameObject and links them. Select then switches the controller to the matching control.
 */
using UnityEngine;

namespace UI
{
    /// 勾范例
    public class UI_ViewCheck : UI_ViewBase
    {
        private const string UNCHECK_NAME = "OnUnCheck";
        private const string CHECK_NAME = "OnCheck";

        public UI_ClickController ClickController;
        public UI_Controller Controller;

        protected override void FetchComponents()
        {
            base.FetchComponents();
            Init();
        }

        public void Select(bool isSelect)
        {
            if (isSelect)
            {
                Controller.ChangeControlByName(CHECK_NAME, false);
            }
            else
            {
                Controller.ChangeControlByName(UNCHECK_NAME, false);
            }

        }

        private void Init()
        {
            // An existing UI_CheckController is reused; a new one is added only when none is
            // present.
            ClickController = gameObject.GetComponent<UI_CheckController>();
            if (ClickController == null)
            {
                ClickController = gameObject.AddComponent<UI_CheckController>();
            }

            Controller = gameObject.GetComponent<UI_Controller>();
            if (Controller == null)
            {
                Controller = gameObject.AddComponent<UI_Controller>();
            }

            ClickController.Controller = Controller;
            // Runs on every Init, including the SetInit menu action, so both controls are added
            // again each time it runs.
            Controller.AddControl(CHECK_NAME);
            Controller.AddControl(UNCHECK_NAME);
        }

        [ContextMenu("SetInit")]
        public void SetInit()
        {
            Init();
        }
    }
}
