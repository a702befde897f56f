/*
 * Turns a swipe into a single direction. A press that starts off UI stores the start position. The
 * first qualifying move then sends the offset to SetWantDir and ends that swipe until the next
 * press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SlidingControl : BaseMoveControl
{
    private Vector3 m_origVec;
    private bool m_startMove = false;
    public override void MouseController()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            if(Input.GetMouseButtonDown(0))
            {
                m_origVec = Input.mousePosition;
                m_startMove = true;
            }
        }
        if(m_startMove)
        {
            // The mouse must move more than 20 pixels before a direction is sent.
            if(Vector3.Distance(Input.mousePosition,m_origVec)>20)
            {
                Vector2 offset = Input.mousePosition - m_origVec;               
                m_startMove = false;
                SetWantDir(offset);
            }
        }
    }

    public override void TouchController()
    {
        if (Input.touchCount > 0)
        {
            //单点触摸处理
            // A touch is checked by its finger id; without one only the mouse pointer is.
            if(!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    m_origVec = Input.mousePosition;
                    m_startMove = true;
                }
            }
            if(m_startMove)
            {
                Touch touch = Input.GetTouch(0);
                // Touch has no distance threshold: the first Moved phase sends the offset, read
                // from Input.mousePosition like the start point.
                if (touch.phase == TouchPhase.Moved)
                {
                    Vector2 offset = Input.mousePosition - m_origVec;

                    m_startMove = false;
                    SetWantDir(offset);
                }
            }
            
        }
    }

}
