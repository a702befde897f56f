/*
 * Toggles the linked UI_Controller on click, from OnCheck to OnUnCheck and from any other state to
 * OnCheck. Without a controller or a current state, nothing happens.
 */
using UnityEngine.EventSystems;

namespace UI
{
    public class UI_CheckController : UI_ClickController
    {
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (Controller == null)
                return;

            UI_ControlInfo curData = Controller.CurrentControlInfo;

            if (curData == null)
                return;

            if (curData.Name == "OnCheck")
                Controller.ChangeControlByName("OnUnCheck");
            else
                Controller.ChangeControlByName("OnCheck");
        }
    }
}
