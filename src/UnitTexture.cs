/*
 * Turns a 3D unit around its vertical axis. Dragging rotates it by the pointer's horizontal
 * movement, and between drags Update keeps turning it slowly.
 */
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UnitTexture : UI_ComponentBase, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    float lerp = 0;
    Vector2 m_MoveDistance;
    bool rotate;
    public GameObject UnitGameObject;

    public void OnBeginDrag(PointerEventData eventData)
    {
        m_MoveDistance = Vector2.zero;
        rotate = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Each pixel of horizontal pointer movement turns the unit one degree, with the sign
        // flipped relative to the drag direction.
        UnitGameObject.gameObject.transform.Rotate(Vector3.up, -eventData.delta.x);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        rotate = false;
    }


    /// <summary>
    /// Idle spin runs only while rotate is false, that is while no drag is under way.
    /// </summary>
    void Update()
    {
        if (rotate == false)
        {
            // Turns Time.deltaTime degrees per frame, which is about one degree per second.
            UnitGameObject.gameObject.transform.Rotate(Vector3.up, Time.deltaTime);

            if (m_MoveDistance.x > 0)
            {
                m_MoveDistance.x = m_MoveDistance.x - Time.deltaTime;
                if (m_MoveDistance.x < 0)
                {
                    m_MoveDistance = Vector2.zero;
                    rotate = false;
                }
            }
            else
            {
                m_MoveDistance.x = m_MoveDistance.x + Time.deltaTime;
                if (m_MoveDistance.x > 0)
                {
                    m_MoveDistance = Vector2.zero;
                    rotate = false;
                }
            }
        }
    }
}
