/*
 * On a pointer click, switches the linked UI_Controller to the state named ControlName. With no
 * controller assigned, the click is ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class UI_ClickController : MonoBehaviour, IEventSystemHandler, IPointerClickHandler
    {
        public UI_Controller Controller;
        public string ControlName;

        #region IPointerClickHandler
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (Controller != null)
                Controller.ChangeControlByName(ControlName);
        }
        #endregion
    }
}
