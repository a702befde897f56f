/*
 * Keeps its GameObject active only while the controller's current control name is listed in
 * WhenNames.
 */
using UnityEngine;

namespace UI
{
    public class UI_StateVisible : UI_StateBase
    {
        public UI_TimeLerp TweenAlpha = new UI_TimeLerp();

        protected override void OnControllerChanged(string controlName)
        {
            var canVisible = HasControlName(controlName);
            if (gameObject != null)
            {
                gameObject.SetActive(canVisible);
            }
        }

    }
}
