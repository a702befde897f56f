/*
 * A floating virtual joystick. A press that starts off any UI moves the joystick root to the press
 * point and shows it. While the press is held, the pointer position relative to the root moves the
 * knob m_roker, clamped to MoveMaxDistance, and goes to SetWantDir. On release the root is hidden,
 * and both root and knob go back to their start positions. MouseController and TouchController run
 * these steps for the mouse and for the first touch, sharing m_startController as the active flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RockerComponent : BaseMoveControl
{
    /// <summary>
    /// 控制点最大移动范围
    /// </summary>
    public float MoveMaxDistance = 100;
    /// <summary>
    /// 摇杆激活的最小移动像素
    /// </summary>
    public float ActiveMoveDistance = 0.1f;
    [SerializeField]
    private GameObject m_rokerRoot;
    [SerializeField]
    private GameObject m_roker;
    private bool m_startController = false;
    private Vector2 m_centerPos;
    private Vector3 m_origVec;
    private void Awake()
    {
        // Saved once so that every release can put the root back where the scene placed it.
        m_origVec = m_rokerRoot.transform.localPosition;
    }
    public override void MouseController()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            if(Input.GetMouseButtonDown(0))
            {
                // The press point becomes the joystick centre, converted from screen space through
                // the UI camera into the space of the root's parent, where its position lies.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rokerRoot.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, UIManager.GetInstance().m_uiCamera, out m_centerPos);
                m_rokerRoot.transform.localPosition = m_centerPos;
                m_startController = true;
                m_rokerRoot.SetActive(true);
            }
        }
        // Once started, the hold keeps steering even while the pointer passes over UI, because
        // only the press is checked against UI.
        if(m_startController)
        {
            if (Input.GetMouseButton(0))
            {
                Vector2 pos = new Vector2();
                // The point is local to the root, so it is the offset from the joystick centre.
                // SetWantDir receives it unclamped, not the clamped knob position.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rokerRoot.GetComponent<RectTransform>(), Input.mousePosition, UIManager.GetInstance().m_uiCamera, out pos);
                SetRokerPosition(pos);
                SetWantDir(pos);
            }
            if (Input.GetMouseButtonUp(0))
            {
                m_rokerRoot.SetActive(false);
                m_startController = false;
                m_rokerRoot.transform.localPosition = m_origVec;
                m_roker.transform.localPosition = Vector3.zero;
            }
        }
    }
    public override void TouchController()
    {
        if(Input.touchCount>0)
        {
            //单点触摸处理
            Touch touch = Input.GetTouch(0);
            if (!IsPointerOverGameObject(touch.position))
            {
                Touch currTouch = Input.GetTouch(0);
                if (currTouch.phase == TouchPhase.Began)
                {//刚触摸屏幕
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rokerRoot.transform.parent.GetComponent<RectTransform>(), Input.GetTouch(0).position, UIManager.GetInstance().m_uiCamera, out m_centerPos);
                    m_rokerRoot.transform.localPosition = m_centerPos;
                    m_startController = true;
                    m_rokerRoot.SetActive(true);
                }
                
            }
            if(m_startController)
            {
                Touch touch2 = Input.GetTouch(0);
                // Only Moved frames update, so a stationary finger leaves the knob and the
                // direction as they were last set.
                if (touch2.phase == TouchPhase.Moved)
                {
                    Vector2 pos = new Vector2();
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rokerRoot.GetComponent<RectTransform>(), Input.GetTouch(0).position, UIManager.GetInstance().m_uiCamera, out pos);
                    SetRokerPosition(pos);
                    SetWantDir(pos);
                }
                // A touch that the system cancels ends the same way.
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    m_rokerRoot.transform.localPosition = m_origVec;
                    m_roker.transform.localPosition = Vector3.zero;
                    m_rokerRoot.SetActive(false);
                    m_startController = false;
                }
            }
        }
       
    }
    /// <summary>
    /// True when any raycaster in the EventSystem reports any hit at that screen point, whatever
    /// the object is.
    /// </summary>
    public static bool IsPointerOverGameObject(Vector2 screenPosition)
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = new Vector2(screenPosition.x, screenPosition.y);

        List<RaycastResult> raycastResults = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, raycastResults);

        return raycastResults.Count > 0;
    }
    private void SetRokerPosition(Vector2 pos)
    {
        float distance = Vector2.Distance(pos, Vector2.zero);
        if (distance >= MoveMaxDistance)
        {
            // Scales the offset to length MoveMaxDistance in the same direction. With a maximum of
            // 100, pos (300, 400) has distance 500 and becomes (60, 80).
            Vector2 finalVec = (Vector2.zero) + (pos - Vector2.zero) * MoveMaxDistance / distance;          
            m_roker.GetComponent<RectTransform>().localPosition = finalVec;
        }
        else
        {         
            // An offset of ActiveMoveDistance or less leaves the knob where it was.
            if (Vector3.Distance(pos, Vector2.zero) > ActiveMoveDistance)
                m_roker.GetComponent<RectTransform>().localPosition = pos;
        }
    }
}
