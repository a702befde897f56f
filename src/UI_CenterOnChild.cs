/*
 * Drags a UI_Grid sideways, then eases it so that one item sits at the parent ScrollRect's
 * position. OnDrag moves the grid by each pointer x delta. OnEndDrag picks either the next item in
 * the drag direction or the nearest item, and raises OnCenterChange with CurrentIndex.
 * SetNeedMoveDistance then arms the easing that Update runs.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 拖动后会居中到最近的一个Item
/// </summary>
public class UI_CenterOnChild : UI_ComponentBase,
    IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public float Strength = 1f;
    public int CurrentIndex;

    public UI_Grid Grid;

    // -1 until a drag ends: no eased move before then.
    private float m_CurrentMoved = -1;
    private ScrollRect m_ScrollRect;
    private Vector3 m_SourcePosition;
    private Vector3 m_TargetPosition;

    private Vector2 m_StartDragDirection;

    #region IBeginDragHandler

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Stops any easing still running, so Update leaves the grid alone while it is dragged.
        m_CurrentMoved = -1;
        m_StartDragDirection = eventData.delta;
    }
    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pos = Grid.transform.localPosition;
        pos.x += eventData.delta.x;
        Grid.transform.localPosition = pos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {

        //判断拖动方向
        float currDirection = Mathf.Sign(eventData.delta.x);
        // Mathf.Sign returns 1 for 0, so a zero x delta counts as a positive-x drag.
        float startDirection = Mathf.Sign(m_StartDragDirection.x);

        int nextIndex = -1;

        // For a leftward drag (sign -1) from CurrentIndex 2 with 5 items, the next index is 3.
        // From item 4 the clamp keeps it at 4.
        if(Math.Abs(currDirection-startDirection)<float.Epsilon)
        {
            //如果拖动方向一致,就下一项,否则移动至距离最近的
            nextIndex = Mathf.Clamp(CurrentIndex - (int)currDirection, 0, Grid.Count-1);

            //去到下一项
            CurrentIndex = nextIndex;
            //派发触发更改事件
            InvokeEvent(EUIEvent.OnCenterChange, CurrentIndex);
        }
        else
        {
            FindMinimumDistanceItemIndex();
            return;
        }

        SetNeedMoveDistance(nextIndex);
    }

    private void SetNeedMoveDistance(int index)
    {
        //计算下一项显示的位置
        //计算滚动组件中心点和Item中心点的距离
        Vector2 pos = m_ScrollRect.gameObject.transform.position;
        // The offset from the item's position to the ScrollRect's, both taken through the grid's
        // world-to-local matrix, is added to the grid's local position to bring that item under
        // the ScrollRect.
        Vector3 distancePos = Grid.transform.worldToLocalMatrix * pos - Grid.transform.worldToLocalMatrix * Grid.FindChildPosition(index);                        
        m_TargetPosition = Grid.transform.localPosition + distancePos;           
        m_SourcePosition = Grid.transform.localPosition;

        m_CurrentMoved = 0;
    }

    private void FindMinimumDistanceItemIndex()
    {
        if (Grid == null)
            return;

        //如果方向不一致,就移动到距离最近的
        Vector2 pos = m_ScrollRect.gameObject.transform.position;

        //找到最近的
        int nextIndex = 0;
        float distance = float.MaxValue;

        // A linear scan; when distances are equal, the first index wins.
        for (int i = 0; i < Grid.Count; i++)
        {
            Vector2 posTemp = Grid.FindChildPosition(i);
            Vector2 offset = pos - posTemp;

            float dis = offset.magnitude;
            if (dis < distance)
            {
                nextIndex = i;
                distance = dis;
            }
        }

        SetNeedMoveDistance(nextIndex);

        //去到下一项
        CurrentIndex = nextIndex;
        //派发触发更改事件
        InvokeEvent(EUIEvent.OnCenterChange, CurrentIndex);
    }

    #endregion

    private void Update()
    {
        if (m_CurrentMoved < 0)
            return;

        // Progress runs from 0 to 1 over 1 / Strength seconds: one second at Strength 1, half a
        // second at 2.
        m_CurrentMoved += Time.deltaTime * Strength;
        if (m_CurrentMoved > 1f)
            m_CurrentMoved = 1f;

        //计算百分比然后移动
        //Ok,sinx函数
        float value = Mathf.Lerp(0, Mathf.PI / 2, m_CurrentMoved);

        // The sine starts fast and slows at the end. Halfway through, sin of a quarter pi puts the
        // grid about 71 percent of the way.
        float posX = Mathf.Lerp(m_SourcePosition.x, m_TargetPosition.x, Mathf.Sin(value));
        Grid.transform.localPosition = new Vector2(posX, Grid.transform.localPosition.y);

        //移动完成
        if (System.Math.Abs(m_CurrentMoved - 1f) < float.Epsilon)
        {
            m_CurrentMoved = -1;
        }
    }

    private void FetchComponents()
    {
        m_ScrollRect = transform.FindParent<ScrollRect>();
    }

    protected override void Awake()
    {
        base.Awake();
        FetchComponents();
    }
}
