/*
 * Lays out prefab instances in two ways. UI_ParabolaGrid places DisplayItemCount items at evenly
 * spaced points of a quadratic Bezier curve from SartPoint to EndPoint, bent toward CenterPoint,
 * and adds one hidden item beyond each end. Clicking an item slides all items along the curve for
 * about one second until the clicked one takes the place of the current center item. Items pushed
 * past an end move to the other end and get new data. UI_Grid creates one item per data entry in a
 * fixed grid with no recycling, sizes itself to fit them and hands each item its entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stores the index an item shows; for parabola items it is offset by StartSetDataItemIndex to find
/// the data entry.
/// </summary>
public class UI_ListItemInfo : MonoBehaviour
{
    public int Index;
}

/// <summary>
/// Curve parameters of one parabola item: CurrentLerp is where it sits now, and StartLerp and
/// EndLerp bound the move in progress.
/// </summary>
public class UI_ParabolaGridItem : UI_ListItemInfo
{
    public float CurrentLerp;
    public float EndLerp;
    public float StartLerp;
}

public class UI_ParabolaGrid : UI_ComponentBase
{
    /// <summary>
    /// Index of the item treated as centered after SetData; it is compared with item Index values,
    /// not data positions.
    /// </summary>
    public int CenterIndex;
    public Vector3 CenterPoint;
    public Vector3 EndPoint;
    public int ItemHeight;
    public int ItemWidth;
    private readonly List<UI_ParabolaGridItem> m_ChildList = new List<UI_ParabolaGridItem>();
    private Action m_MoveFunction;
    public GameObject Prefab;
    public Vector3 SartPoint;
    /// <summary>
    /// Index of the item that clicks are measured against; a click on another item shifts
    /// everything by the difference.
    /// </summary>
    private int m_CurrentCenterIndex;
    public int DisplayItemCount = 1;
    /// <summary>
    /// Offset between item Index and data position: with 1, the item of Index 0 shows no data and
    /// Index 1 shows entry 0.
    /// </summary>
    public int StartSetDataItemIndex = 1;
    /// <summary>
    /// The data list held in the base Value, or null when Value is not an IList.
    /// </summary>
    private System.Collections.IList Data
    {
        get { return Value as System.Collections.IList; }
    }
    private int GetDataIndex(UI_ParabolaGridItem gridItem)
    {
        if (gridItem == null)
            return -1;
        return gridItem.Index - StartSetDataItemIndex;
    }

    /// <summary>
    /// Creates the visible items and two hidden ones. DisplayItemCount 5 gives step 0.25 and items
    /// at t = 0, 0.25, 0.5, 0.75 and 1 with Index 0 to 4. One more item goes at t = -0.25 with
    /// Index -1 at the front, and another at t = 1.25 with Index 5 at the back, seven in all. A
    /// DisplayItemCount of 1 or less gives step 1 and two visible items.
    /// </summary>
    private void GenerateItems()
    {
        var step = 1f / Mathf.Max(1, DisplayItemCount - 1);
        var i = 0;
        // Float accumulation can leave t a hair above 1 at the last step, so the bound has half a
        // step to spare.
        for (var t = 0f; t <= 1 + step / 2; t += step)
        {
            var item = GenerateItem(t, i++);
            m_ChildList.Add(item);
        }
        var invisibleItem = GenerateItem(0 - step, -1);
        m_ChildList.Insert(0, invisibleItem);
        invisibleItem = GenerateItem(1 + step, i);
        m_ChildList.Add(invisibleItem);

        // Every item's click goes to OnListItemClicked; items without UI_ComponentBase do not
        // respond.
        for (var index = 0; index < m_ChildList.Count; index++)
        {
            var gridItem = m_ChildList[index];
            var gameObj = gridItem.gameObject;
            if (gameObj == null)
                continue;
            var itemCompoent = gameObj.GetComponent<UI_ComponentBase>();
            if (itemCompoent == null)
                continue;
            itemCompoent.RegistEvent(EUIEvent.OnClick, OnListItemClicked, null);
        }
    }

    /// <summary>
    /// Ignored while a move is running. The shift is the current center Index minus the clicked
    /// Index: center 2 and a click on Index 4 give -2, so all items move two steps toward the start
    /// and item 4 ends where item 2 was.
    /// </summary>
    private void OnListItemClicked(GameObject go, object data)
    {
        if (m_MoveFunction != null)
            return;
        if (go == null)
            return;

        var gridItem = go.GetComponent<UI_ParabolaGridItem>();
        if (gridItem == null)
            return;

        var dataIndex = GetDataIndex(gridItem);
        // Items whose Index maps outside the data, such as the hidden ends, cannot be brought to
        // the center.
        if (dataIndex < 0 || dataIndex >= Data.Count)
            return;

        var shift = m_CurrentCenterIndex - gridItem.Index;
        if (shift == 0)
            return;
        m_CurrentCenterIndex = gridItem.Index;

        MoveItems(shift);
    }

    /// <summary>
    /// Returns null when the prefab has no RectTransform, and that null is still added to
    /// m_ChildList by GenerateItems.
    /// </summary>
    private UI_ParabolaGridItem GenerateItem(float t, int index)
    {
        // The position comes from the curve at t, so t outside 0..1 puts the hidden items on the
        // parabola's continuation past the end points.
        var go = GameObject.Instantiate(Prefab);
        var rectTransform = go.GetComponent<RectTransform>();
        if (rectTransform == null)
            return null;

        rectTransform.SetParent(RectTransform);
        rectTransform.sizeDelta = new Vector2(ItemWidth, ItemHeight);

        var position = BezierCurve(SartPoint, EndPoint, CenterPoint, t);
        rectTransform.position = position;

        var info = go.gameObject.AddComponent<UI_ParabolaGridItem>();
        info.CurrentLerp = t;
        info.Index = index;
        SetListItemData(info);
        return info;
    }

    /// <summary>
    /// Loads an item with the entry its Index maps to, or clears it with ResetValue when that Index
    /// falls outside the data; does nothing without list data or a UI_ComponentBase on the item.
    /// </summary>
    public void SetListItemData(UI_ParabolaGridItem gridItem)
    {
        var data = Value as System.Collections.IList;
        if (data == null)
            return;
        var component = gridItem.GetComponent<UI_ComponentBase>();
        if (component == null)
            return;
        var dataIndex = GetDataIndex(gridItem);
        if (dataIndex < 0 || dataIndex >= data.Count)
        {
            component.ResetValue();
            return;
        }
        component.SetData(data[dataIndex]);
    }

    /// <summary>
    /// Sets every item to travel itemCount steps along the curve and starts the animation that
    /// Update drives; -2 with step 0.25 moves each item down by 0.5.
    /// </summary>
    private void MoveItems(int itemCount)
    {
        var step = 1f / Mathf.Max(1, DisplayItemCount - 1);
        var offset = step * itemCount;
        for (var index = 0; index < m_ChildList.Count; index++)
        {
            var gridItem = m_ChildList[index];
            gridItem.StartLerp = gridItem.CurrentLerp;
            gridItem.EndLerp = gridItem.CurrentLerp + offset;
        }
        m_MoveFunction = CreateMoveFunction();
    }

    /// <summary>
    /// The closure owns its progress value, which grows by the frame time and is clamped to 1, so a
    /// move takes about one second. The sine of a quarter turn eases it, fast at first and slow at
    /// the end.
    /// </summary>
    private Action CreateMoveFunction()
    {
        var lerp = 0f;
        return () =>
        {
            lerp += Time.deltaTime;
            lerp = Mathf.Clamp01(lerp);
            // A copy is walked, so an item that MoveInvisibleItem moves within m_ChildList is
            // neither skipped nor moved twice in one frame.
            var items = m_ChildList.ToArray();
            for (var index = 0; index < items.Length; index++)
            {
                var gridItem = items[index];
                var t = Mathf.Lerp(gridItem.StartLerp, gridItem.EndLerp, Mathf.Sin(Mathf.Lerp(0f, Mathf.PI/2, lerp)));
                var position = BezierCurve(SartPoint, EndPoint, CenterPoint, t);
                gridItem.gameObject.transform.position = position;
                gridItem.CurrentLerp = t;

                // This can remove the item from its place in m_ChildList and reinsert it at an end.
                MoveInvisibleItem(gridItem, m_ChildList.IndexOf(gridItem));
            }
            // Clamp01 yields exactly 1 at the end, so this test fires on the first frame that
            // reaches it.
            if (Math.Abs(lerp - 1) < float.Epsilon)
            {
                // Clearing the move lets clicks through again. Listeners get the new center Index,
                // and the centered item's child named "GameObject" fades to alpha 0.1 while all
                // others return to 1; every item needs that child with a RawImage.
                m_MoveFunction = null;
                InvokeEvent(EUIEvent.OnListItemCenterChanged, m_CurrentCenterIndex);

                foreach (var gridItem in m_ChildList)
                {
                    if (gridItem.Index == m_CurrentCenterIndex)
                    {
                        var image = gridItem.transform.FindChild("GameObject").GetComponent<RawImage>();
                        var color = image.color;
                        color.a = 0.1f;
                        image.color = color;
                    }
                    else
                    {
                        var image = gridItem.transform.FindChild("GameObject").GetComponent<RawImage>();
                        var color = image.color;
                        color.a = 1f;
                        image.color = color;
                    }
                }
            }
        };
    }

    /// <summary>
    /// Recycles an item that has moved more than one step past an end. When moving toward the
    /// start, an item below -step takes the slot after the last item: its three lerps become the
    /// last item's plus one step, its Index becomes the last Index + 1, and it is reloaded with
    /// that entry. The other direction mirrors this at 1 + step and puts the item before the first
    /// one.
    /// </summary>
    private void MoveInvisibleItem(UI_ParabolaGridItem gridItem, int index)
    {
        var step = 1f / Mathf.Max(1, DisplayItemCount - 1);
        if (gridItem.StartLerp > gridItem.EndLerp)
        {
            if (gridItem.CurrentLerp < 0 - step)
            {
                var end = m_ChildList.Count - 1;
                gridItem.CurrentLerp = m_ChildList[end].CurrentLerp + step;
                gridItem.StartLerp = m_ChildList[end].StartLerp + step;
                gridItem.EndLerp = m_ChildList[end].EndLerp + step;
                gridItem.Index = m_ChildList[end].Index + 1;
                SetListItemData(gridItem);
                m_ChildList.RemoveAt(index);
                m_ChildList.Add(gridItem);
            }
        }
        else
        {
            if (gridItem.CurrentLerp > 1 + step)
            {
                gridItem.CurrentLerp = m_ChildList[0].CurrentLerp - step;
                gridItem.StartLerp = m_ChildList[0].StartLerp - step;
                gridItem.EndLerp = m_ChildList[0].EndLerp - step;
                gridItem.Index = m_ChildList[0].Index - 1;
                SetListItemData(gridItem);
                m_ChildList.RemoveAt(index);
                m_ChildList.Insert(0, gridItem);
            }
        }
    }

    /// <summary>
    /// Advances a running move once per frame.
    /// </summary>
    void Update()
    {
        if (m_MoveFunction == null)
            return;
        m_MoveFunction();
    }

    /// <summary>
    /// Value is set before GenerateItems because each new item reads its entry from it.
    /// </summary>
    public override void SetData(object data)
    {
        ResetValue();
        Value = data;
        GenerateItems();
        m_CurrentCenterIndex = CenterIndex;
    }

    /// <summary>
    /// Stops any move and destroys all items, the hidden ones included.
    /// </summary>
    public override void ResetValue()
    {
        m_MoveFunction = null;
        for (var index = 0; index < m_ChildList.Count; index++)
        {
            var gridItem = m_ChildList[index];
            GameObject.Destroy(gridItem.gameObject);
        }
        m_ChildList.Clear();
    }

    /// <summary>
    /// Draws the curve in the Scene view as short segments every 0.01 of t; the first point only
    /// seeds the start of the first segment.
    /// </summary>
    public void OnDrawGizmos()
    {
        var v1 = new Vector3(0, 0, 0);
        for (var t = 0f; t < 1; t += 0.01f)
        {
            var v2 = BezierCurve(SartPoint, EndPoint, CenterPoint, t);
            if (Math.Abs(t) < float.Epsilon)
            {
                v1 = v2;
                continue;
            }
            Gizmos.DrawLine(v1, v2);
            v1 = v2;
        }
    }

    /// <summary>
    /// A test button that loads seven equal strings.
    /// </summary>
    private void OnGUI()
    {
        if (GUI.Button(new Rect(50, 50, 120, 45), "Test"))
        {
            var list = new List<string>();
            list.Add("UI/zhuangbei/k16_4");
            list.Add("UI/zhuangbei/k16_4");
            list.Add("UI/zhuangbei/k16_4");
            list.Add("UI/zhuangbei/k16_4");
            list.Add("UI/zhuangbei/k16_4");
            list.Add("UI/zhuangbei/k16_4");
            list.Add("UI/zhuangbei/k16_4");
            SetData(list);
        }
    }

    /// <summary>
    /// Quadratic Bezier: the curve passes through startPoint at t 0 and endPoint at t 1 and is only
    /// pulled toward centerPoint; at t 0.5 it gives 0.25*start + 0.5*center + 0.25*end.
    /// </summary>
    public Vector3 BezierCurve(Vector3 startPoint, Vector3 endPoint, Vector3 centerPoint, float t)
    {
        return Mathf.Pow(1 - t, 2)*startPoint + 2*t*(1 - t)*centerPoint + Mathf.Pow(t, 2)*endPoint;
    }
}


/// <summary>
/// Builds a fixed grid with one Prefab instance per data entry, placed from the top-left corner;
/// every SetData throws the old items away and builds them all again.
/// </summary>
public class UI_Grid : UI_ComponentBase
{
    private readonly List<GameObject> m_ChildList = new List<GameObject>();
    public GridAlignment GridAlignment;
    public int ItemHeight = 100;
    public int ItemWidth = 100;

    /// <summary>
    /// Cells per line along the fixed axis, as used by GetRowLine; it is an integer divisor.
    /// </summary>
    public int PerLineItemCount = 1;

    private IList m_Data;
    /// <summary>
    /// Optional callback run after each item has been given its entry.
    /// </summary>
    public Action<UI_ComponentBase, object> OnRenderItem;
    /// <summary>
    /// Gap between neighbouring items, used on both axes.
    /// </summary>
    public int Padding;

    public GameObject Prefab;

    /// <summary>
    /// Counts created item objects, which can be fewer than the data entries when the prefab has no
    /// RectTransform.
    /// </summary>
    public int Count
    {
        get
        {
            if (m_ChildList != null)
                return m_ChildList.Count;
            return 0;
        }
    }

    /// <summary>
    /// Old items are destroyed before new ones are built; Unity's Destroy takes effect at the end
    /// of the frame, so they still exist until then. OnValueChanged fires after all items are
    /// created.
    /// </summary>
    public override void SetData(object data)
    {
        base.SetData(data);

        ResetValue();

        m_Data = data as IList;
        ResizeSelf();
        GenerateItems();

        InvokeEvent(EUIEvent.OnValueChanged, m_Data);
    }

    /// <summary>
    /// The grid extent: 5 items with 2 per line (Horizontal) give 3 rows and 2 columns, with
    /// Padding between neighbouring items.
    /// </summary>
    private Vector2 CalculateSize()
    {
        if (m_Data == null)
            return Vector2.zero;
        var itemCount = m_Data.Count;
        int row;
        int line;
        // The first line is measured as well as the last, because a short last line would
        // understate the width: with 5 entries and 2 per line, the last item is in column 0 while
        // index 1 reaches column 1. Empty data in Horizontal alignment yields index -1 here, which
        // works out to a size of 0 by ItemHeight.
        GetRowLine(Mathf.Min(itemCount, PerLineItemCount) - 1, out row, out line);
        int lastRow;
        int lastLine;
        GetRowLine(itemCount - 1, out lastRow, out lastLine);
        row = Mathf.Max(row, lastRow) + 1;
        line = Mathf.Max(line, lastLine) + 1;
        return new Vector2(line*ItemWidth + Padding*Mathf.Max(0, line - 1), row*ItemHeight + Padding*Mathf.Max(0, row - 1));
    }

    /// <summary>
    /// Maps an index to its row (y) and column (x): with 3 per line, index 7 gives row 2, column 1
    /// when Horizontal, and row 1, column 2 otherwise.
    /// </summary>
    public void GetRowLine(int index, out int row, out int column)
    {
        if (GridAlignment == GridAlignment.Horizontal)
        {
            row = index/PerLineItemCount;
            column = index%PerLineItemCount;
        }
        else
        {
            row = index%PerLineItemCount;
            column = index/PerLineItemCount;
        }
    }


    private void ResizeSelf()
    {
        if (m_Data == null)
            return;
        var size = CalculateSize();
        RectTransform.sizeDelta = size;
    }

    /// <summary>
    /// Entries are handled in order; OnListItemCreate fires for each, with null when GenerateItem
    /// returned nothing or the prefab has no UI_ComponentBase.
    /// </summary>
    private void GenerateItems()
    {
        if (m_Data == null)
            return;
        if (Prefab == null)
            return;

        for (var index = 0; index < m_Data.Count; index++)
        {
            var data = m_Data[index];
            var component = GenerateItem(index);
            if (component != null)
                component.SetData(data);
            if (component != null && OnRenderItem != null)
                OnRenderItem(component, data);
            InvokeEvent(EUIEvent.OnListItemCreate, component);
        }
    }

    /// <summary>
    /// Each item is anchored to the grid's top-left and inset by its column and row times the cell
    /// size plus Padding: width and height 100, Padding 10, and index 3 with 2 per line in
    /// Horizontal give row 1, column 1, and insets of 110 from the left and 110 from the top.
    /// </summary>
    private UI_ComponentBase GenerateItem(int index)
    {
        var go = GameObject.Instantiate(Prefab);
        var rectTransform = go.GetComponent<RectTransform>();
        if (rectTransform == null)
            return null;
        rectTransform.SetParent(RectTransform);
        rectTransform.sizeDelta = new Vector2(ItemWidth, ItemHeight);
        rectTransform.anchorMax = new Vector2(0, 1);
        rectTransform.anchorMin = new Vector2(0, 1);
        rectTransform.localScale = new Vector3(1, 1, 1);
        int row;
        int line;
        GetRowLine(index, out row, out line);
        var leftTopPosition = new Vector2(0, 0);
        leftTopPosition.y += Padding*row;
        leftTopPosition.x += Padding*line;
        var position = new Vector2(leftTopPosition.x + line*ItemWidth, leftTopPosition.y + row*ItemHeight);
        rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, position.x, rectTransform.sizeDelta.x);
        rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, position.y, rectTransform.sizeDelta.y);

        var component = rectTransform.GetComponent<UI_ComponentBase>();

        m_ChildList.Add(rectTransform.gameObject);
        return component;
    }

    /// <summary>
    /// A test button that loads six entries.
    /// </summary>
    private void OnGUI()
    {
        if (GUI.Button(new Rect(50, 50, 120, 45), "Test"))
        {
            var list = new List<int>();
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            SetData(list);
        }
    }

    /// <summary>
    /// Destroys every created item and empties the list, leaving m_Data as it was.
    /// </summary>
    public override void ResetValue()
    {
        for (var index = 0; index < m_ChildList.Count; index++)
        {
            var child = m_ChildList[index];
            GameObject.Destroy(child);
        }
        m_ChildList.Clear();
    }

    /// <summary>
    /// Returns the item's world position with z dropped; an index at or past Count gives
    /// Vector2.zero.
    /// </summary>
    public Vector2 FindChildPosition(int index)
    {
        if (index >= m_ChildList.Count)
            return Vector2.zero;
        var child = m_ChildList[index];
        return child.transform.position;
    }

    /// <summary>
    /// Returns null for an index at or past Count.
    /// </summary>
    public GameObject GetChild(int index)
    {
        if (index >= m_ChildList.Count)
            return null;
        return m_ChildList[index];
    }
}
