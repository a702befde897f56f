/*
 * Resets the attached Slider's value to 0 every frame, undoing any drag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderNoDrag : MonoBehaviour
{
    private void Update()
    {
        Slider slider = GetComponent<Slider>();
        if (slider != null)
        {
            slider.value = 0;
        }      
    }
}
