/*
 * Shows a scrollable grid of items for a data list, but keeps child objects only for the cells
 * that overlap the parent's rect. SetData takes an IList or a LuaTable, sizes the grid to hold
 * every entry, adopts any children that already carry UI_RecycleGridItem, and forces one refresh;
 * after that, Update refreshes only when the grid's world position changes. Each refresh works out
 * which data indexes fall inside the visible part of the parent. It destroys children whose
 * indexes left that area, renders the ones that stayed again, and instantiates Prefab for newly
 * visible indexes. Callers see rendering and clicks through OnRenderItem and OnListItemClick, each
 * given a UI_GridContext with the index, data entry and item object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Marks a child of the grid with the data index it currently shows; RefreshItem matches this
    /// Index against the visible set to decide whether to keep the object.
    /// </summary>
    public class UI_RecycleGridItem : MonoBehaviour
    {
        public int Index;
    }

    public class UI_RecycleGrid : MonoBehaviour
    {
        /// <summary>
        /// Children that currently stand for data entries, kept in the order they were adopted or
        /// created; RefreshItem removes from it and GenerateItem appends to it.
        /// </summary>
        private readonly List<GameObject> m_DisplayedObjects = new List<GameObject>();
        public GridAlignment GridAlignment;
        public int HorizontalPadding;
        /// <summary>
        /// Cell height in grid units; used both to place items and, with VerticalPadding, to map a
        /// y offset back to a cell.
        /// </summary>
        public int ItemHeight = 100;
        public int ItemWidth = 100;
        public UI_EventListeners OnListItemClick = new UI_EventListeners();

        public UI_EventListeners OnRenderItem = new UI_EventListeners();

        /// <summary>
        /// Number of cells along the fixed axis: items per horizontal line in Horizontal alignment,
        /// items per vertical column otherwise. It is an integer divisor in the index math, so it
        /// must not be 0.
        /// </summary>
        public int PerLineItemCount = 1;
        public GameObject Prefab;

        /// <summary>
        /// The parent's RectTransform, used as the viewport; set once by Init.
        /// </summary>
        private RectTransform m_ClipRegion;
        protected IList m_Data;
        private bool m_Inited;
        /// <summary>
        /// World position at the last refresh; SetData sets it to float.MaxValue so the next Update
        /// cannot match it.
        /// </summary>
        private Vector3 m_PreviousPosition;
        public int VerticalPadding;

        /// <summary>
        /// The viewport as a rect at the origin with the parent's size, so the visible area is
        /// measured from the parent's top-left corner.
        /// </summary>
        public Rect ParentRect
        {
            get
            {
                var size = m_ClipRegion.GetComponent<RectTransform>().rect.size;
                return new Rect(0, 0, size.x, size.y);
            }
        }

        public int Count
        {
            get
            {
                if (m_Data != null)
                    return m_Data.Count;
                return 0;
            }
        }

        /// <summary>
        /// The grid's rect in the same frame as ParentRect: y is negated because local y grows
        /// upward while these rects, like the item offsets, treat y as growing downward; a grid
        /// moved up by 250 gives a rect starting at y = -250.
        /// </summary>
        public Rect CurrentRect
        {
            get
            {
                var rectTransform = RectTransform;
                var size = rectTransform.rect.size;
                var position = rectTransform.localPosition;
                return new Rect(position.x, -position.y, size.x, size.y);
            }
        }

        public RectTransform RectTransform
        {
            get { return gameObject.GetComponent<RectTransform>(); }
        }

        /// <summary>
        /// Sizes the grid to fit every entry, not only the visible ones. Here row counts cells
        /// along x and column counts cells along y: Horizontal, 5 entries, PerLineItemCount 2,
        /// ItemWidth 100 and HorizontalPadding 10 give row 2 and width 2*100+1*10 = 210, while
        /// column is 3 and the height is three ItemHeights plus two VerticalPaddings.
        /// </summary>
        private void SetGridSize()
        {
            int row;
            int column;
            if (GridAlignment != GridAlignment.Horizontal)
            {
                row = Mathf.CeilToInt(m_Data.Count/(float) PerLineItemCount);
                column = PerLineItemCount;
            }
            else
            {
                row = PerLineItemCount;
                column = Mathf.CeilToInt(m_Data.Count/(float) PerLineItemCount);
            }

            var width = row*ItemWidth + Mathf.Max(0, row - 1)*HorizontalPadding;
            var height = column*ItemHeight + Mathf.Max(0, column - 1)*VerticalPadding;
            RectTransform.sizeDelta = new Vector2(width, height);
        }

        /// <summary>
        /// A LuaTable is converted to a list first; null data leaves the grid as it is. Init must
        /// run before the refresh, which reads m_ClipRegion and relies on the top-left pivots Init
        /// sets.
        /// </summary>
        public void SetData(object data)
        {
            var table = data as LuaTable;
            if (table != null)
                data = UI_LuaHelper.LuaTable2List(table);
            if (data == null)
                return;
            Init();
            m_PreviousPosition = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            m_Data = data as IList;
            SetGridSize();
            // Existing tagged children are adopted before the refresh, so entries they already
            // show are kept rather than created again.
            AddChildItems();
            // Calling Update directly refreshes now instead of on the next frame; it cannot skip,
            // because m_PreviousPosition was just reset.
            Update();
        }

        private void AddChildItems()
        {
            m_DisplayedObjects.Clear();
            for (var i = 0; i < transform.childCount; i++)
            {
                var t = transform.GetChild(i);
                var listItem = t.GetComponent<UI_RecycleGridItem>();
                if (listItem != null)
                {
                    m_DisplayedObjects.Add(listItem.gameObject);
                    AddComponentsToListItem(listItem.gameObject, listItem.Index);
                }
            }
        }

        /// <summary>
        /// Runs once per component. The parent and the grid both get a top-left pivot, so sizes
        /// grow right and down from that corner, matching the Left and Top insets used to place
        /// items.
        /// </summary>
        private void Init()
        {
            if (m_Inited)
                return;
            var parent = gameObject.transform.parent;
            m_ClipRegion = parent.GetComponent<RectTransform>();
            m_ClipRegion.pivot = new Vector2(0f, 1f);

            var rect = gameObject.GetComponent<RectTransform>();
            rect.pivot = new Vector2(0f, 1f);
            m_Inited = true;
        }

        /// <summary>
        /// Unity calls this each frame; the refresh is skipped while the grid has not moved, so a
        /// list at rest costs one position comparison per frame.
        /// </summary>
        private void Update()
        {
            if (m_Data == null)
                return;
            if (m_PreviousPosition == RectTransform.position)
                return;
            RefreshItem();
            m_PreviousPosition = RectTransform.position;
        }

        /// <summary>
        /// Splits an index into line and slot: with 3 per line, index 7 gives row 2, column 1 when
        /// Horizontal, and row 1, column 2 otherwise.
        /// </summary>
        private void GetRowLine(int index, out int row, out int column)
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

        private Vector2 GetItemPostion(int index)
        {
            if (GridAlignment == GridAlignment.Horizontal)
                return GetHorizontalPositon(index);
            return GetVerticalPosition(index);
        }

        /// <summary>
        /// Top-left offset of an entry in Horizontal alignment, with y growing downward: 3 per
        /// line, index 7, 100-unit cells and 10-unit padding on both axes give x = 1*110 = 110 and
        /// y = 2*110 = 220.
        /// </summary>
        private Vector2 GetHorizontalPositon(int index)
        {
            var position = new Vector2();

            //一行多少个 PerLineItemCount
            //y轴坐标是通过index / PerLineItemCount得到的

            var rowIndex = index/PerLineItemCount;
            var columnIndex = index%PerLineItemCount;
            var y1 = ItemHeight*rowIndex + rowIndex*VerticalPadding;
            var x1 = ItemWidth*columnIndex + columnIndex*HorizontalPadding;
            position.x = x1;
            position.y = y1;
            return position;
        }

        /// <summary>
        /// Works like GetHorizontalPositon with the axes swapped, so consecutive indexes fill a
        /// column from top to bottom; index 7 with 3 per line lands at x = 2*110, y = 1*110 for
        /// 100-unit cells and 10-unit padding.
        /// </summary>
        private Vector2 GetVerticalPosition(int index)
        {
            var position = new Vector2();

            var rowIndex = index%PerLineItemCount;
            var columnIndex = index/PerLineItemCount;
            var y1 = ItemHeight*rowIndex + rowIndex*VerticalPadding;
            var x1 = ItemWidth*columnIndex + columnIndex*HorizontalPadding;
            position.x = x1;
            position.y = y1;
            return position;
        }

        /// <summary>
        /// Reverses the placement math. rowIndex is the cell along x and columnIndex the cell along
        /// y, as GetVisibleItemIndexs passes them: Horizontal, 3 per line, x 1 and y 2 give 2*3+1 =
        /// 7.
        /// </summary>
        private int GetIndexByRowColumnIndex(int rowIndex, int columnIndex)
        {
            if (GridAlignment == GridAlignment.Horizontal)
                return columnIndex*PerLineItemCount + rowIndex;
            return PerLineItemCount*rowIndex + columnIndex;
        }

        /// <summary>
        /// Turns an offset along one axis into the cell it falls in, by truncation: 250 with cell
        /// 100 and padding 10 gives 250/110 = 2.27, so cell 2. A point inside the padding counts
        /// toward the cell before it.
        /// </summary>
        private int GetItemIndexByBoder(float border, int itemWidth, int padding)
        {
            return (int) (border/(itemWidth + padding));
        }

        /// <summary>
        /// Looks for the object's Index in the visible list and removes it when found, so the list
        /// ends up holding only indexes that no kept object covers.
        /// </summary>
        private bool HasVisibleIndex(GameObject go, List<int> visibleItemIndexs, out int itemIndex)
        {
            var listItem = go.GetComponent<UI_RecycleGridItem>();
            for (var i = 0; i < visibleItemIndexs.Count; i++)
            {
                var visible = visibleItemIndexs[i];
                if (visible == listItem.Index)
                {
                    visibleItemIndexs.RemoveAt(i);
                    itemIndex = visible;
                    return true;
                }
            }
            itemIndex = -1;
            return false;
        }

        /// <summary>
        /// Keeps, destroys or creates children until they match the visible indexes. Kept objects
        /// are rendered again on every refresh, not only when they are new.
        /// </summary>
        public void RefreshItem()
        {
            var clipRegion = GetListClipedRegion();
            var visibleItemIndexs = GetVisibleItemIndexs(clipRegion);

            for (var index = 0; index < m_DisplayedObjects.Count; index++)
            {
                var displayItem = m_DisplayedObjects[index];
                int itemIndex;
                if (HasVisibleIndex(displayItem, visibleItemIndexs, out itemIndex))
                {
                    _OnRenderItem(itemIndex, displayItem);
                    continue;
                }
                // The object is destroyed at once and the loop index stepped back, so the element
                // that slides into this slot is not skipped.
                DestroyImmediate(displayItem.gameObject);
                m_DisplayedObjects.RemoveAt(index);
                index--;
            }

            // When the grid lies wholly outside the viewport nothing new is created; the first
            // pass has still removed everything out of view.
            if(!CurrentRect.IsInterSectioned(ParentRect))
                return;
            for (var index = 0; index < visibleItemIndexs.Count; index++)
            {
                var itemIndex = visibleItemIndexs[index];
                GenerateItem(itemIndex);
            }
        }

        /// <summary>
        /// Ensures the object carries UI_ComponentBase and UI_RecycleGridItem, records the data
        /// index and routes its clicks to HandleListItemClick. The handler under the "Item" key is
        /// removed before it is registered again, because an object adopted by AddChildItems passes
        /// through here on every SetData.
        /// </summary>
        private void AddComponentsToListItem(GameObject go, int index)
        {
            var component = go.GetComponent<UI_ComponentBase>();
            if (component == null)
                component = go.AddComponent<UI_ComponentBase>();

            var listItem = go.GetComponent<UI_RecycleGridItem>();
            if (listItem == null)
                listItem = go.AddComponent<UI_RecycleGridItem>();

            listItem.Index = index;
            component.RemoveEvent(EUIEvent.OnClick, "Item");
            component.RegistEvent(EUIEvent.OnClick, HandleListItemClick, "Item");
        }

        /// <summary>
        /// Finds the data entry by the clicked item's stored Index, so that index must still be
        /// valid for m_Data.
        /// </summary>
        private void HandleListItemClick(GameObject go, object data)
        {
            var context = new UI_GridContext();

            var listItem = go.GetComponent<UI_RecycleGridItem>();
            context.Index = listItem.Index;
            context.Data = m_Data[listItem.Index];
            context.Item = go;
            OnListItemClick.Call(gameObject, context);
        }

        /// <summary>
        /// The item is anchored at the grid's top-left corner and placed by insets from the Left
        /// and Top edges, which is why GetItemPostion returns offsets with y growing downward.
        /// </summary>
        private GameObject GenerateItem(int index)
        {
            var go = GameObject.Instantiate(Prefab);
            go.gameObject.SetActive(true);
            var rectTransform = go.GetComponent<RectTransform>();
            AddComponentsToListItem(go, index);

            if (rectTransform == null)
                return null;
            rectTransform.SetParent(RectTransform);
            rectTransform.sizeDelta = new Vector2(ItemWidth, ItemHeight);
            rectTransform.anchorMax = new Vector2(0, 1);
            rectTransform.anchorMin = new Vector2(0, 1);
            rectTransform.localScale = new Vector3(1, 1, 1);

            var position = GetItemPostion(index);

            rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, position.x, rectTransform.sizeDelta.x);
            rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, position.y, rectTransform.sizeDelta.y);

            // z is cleared so the item sits in the grid's plane whatever depth the prefab had.
            var anchorV3 = rectTransform.anchoredPosition3D;
            anchorV3.z = 0;
            rectTransform.anchoredPosition3D = anchorV3;

            m_DisplayedObjects.Add(rectTransform.gameObject);

            _OnRenderItem(index, go);
            return gameObject;
        }

        /// <summary>
        /// Protected and virtual so a subclass can render differently; the base sends OnRenderItem
        /// the grid object and a context holding the index, the entry and the item.
        /// </summary>
        protected virtual void _OnRenderItem(int index, GameObject childItem)
        {
            var context = new UI_GridContext();
            context.Index = index;
            context.Data = m_Data[index];
            context.Item = childItem;
            OnRenderItem.Call(gameObject, context);
        }

        /// <summary>
        /// Highest cell along x. When not Horizontal this is Count/PerLineItemCount, which can be
        /// one past the last used column (4 entries with 2 per line give 2); indexes from that
        /// extra column fail the Count check in GetVisibleItemIndexs.
        /// </summary>
        private int GetRowMaxIndex()
        {
            if (GridAlignment == GridAlignment.Horizontal)
                return PerLineItemCount - 1;
            return m_Data.Count/PerLineItemCount;
        }

        private int GetColumnMaxIndex()
        {
            if (GridAlignment == GridAlignment.Horizontal)
                return m_Data.Count/PerLineItemCount;
            return PerLineItemCount - 1;
        }

        /// <summary>
        /// Turns the visible area into the range of cells it touches on each axis, clamps that
        /// range to the grid and lists each data index inside it. Indexes past Count, such as the
        /// empty cells of a partial last line, are left out. With an empty list nothing passes, so
        /// a refresh removes every child.
        /// </summary>
        private List<int> GetVisibleItemIndexs(Rect clipRegion)
        {
            var indexs = new List<int>();

            var x2 = clipRegion.x + clipRegion.width;
            var y2 = clipRegion.y + clipRegion.height;

            var lt_Row = GetItemIndexByBoder(clipRegion.x, ItemWidth, HorizontalPadding);
            var lt_Column = GetItemIndexByBoder(clipRegion.y, ItemHeight, VerticalPadding);

            var rb_Row = GetItemIndexByBoder(x2, ItemWidth, HorizontalPadding);
            var rb_Column = GetItemIndexByBoder(y2, ItemHeight, VerticalPadding);
            //一行中有 m_PerLineItemCount -1 个
            var maxRow = GetRowMaxIndex();
            //列是数据总量/行个数
            var maxColumn = GetColumnMaxIndex();
            lt_Row = Mathf.Clamp(lt_Row, 0, maxRow);
            rb_Row = Mathf.Clamp(rb_Row, 0, maxRow);

            lt_Column = Mathf.Clamp(lt_Column, 0, maxColumn);
            rb_Column = Mathf.Clamp(rb_Column, 0, maxColumn);
            for (var rowIndex = lt_Row; rowIndex <= rb_Row; rowIndex++)
            {
                for (var columnIndex = lt_Column; columnIndex <= rb_Column; columnIndex++)
                {
                    var index = GetIndexByRowColumnIndex(rowIndex, columnIndex);
                    if (index < 0 || index >= m_Data.Count)
                        continue;
                    indexs.Add(index);
                }
            }
            return indexs;
        }

        /// <summary>
        /// Returns the part of the viewport the grid covers, shifted into the grid's own frame
        /// where item 0 sits at 0,0; if the grid's rect starts at y = -250 and the overlap starts
        /// at y = 0, the result starts at y = 250.
        /// </summary>
        private Rect GetListClipedRegion()
        {
            var clipRect = ParentRect;
            var listRect = CurrentRect;
            var interRect = clipRect.InterSection(listRect);
            return new Rect
            {
                x = interRect.x - listRect.x,
                y = interRect.y - listRect.y,
                width = interRect.width,
                height = interRect.height
            };
        }

        #region Editor Fields
        public int EdtorCreateItemCount;

        /// <summary>
        /// Copies the prefab's rect size into ItemWidth and ItemHeight, cut to whole units; does
        /// nothing without a Prefab.
        /// </summary>
        [ContextMenu("SetItemSize")]
        public void SetItemSize()
        {
            if(Prefab == null)
                return;
            var prefabRectTransform = Prefab.gameObject.GetComponent<RectTransform>();
            var rect = prefabRectTransform.rect;
            ItemHeight = (int) rect.height;
            ItemWidth = (int) rect.width;
        }

        /// <summary>
        /// Fills the grid with EdtorCreateItemCount entries that all hold 1.
        /// </summary>
        [ContextMenu("CreateItem")]
        public void CreateItem()
        {
            var list = new List<int>();
            for (var i = 0; i < EdtorCreateItemCount; i++)
            {
                list.Add(1);
            }
            SetData(list);
        }

        /// <summary>
        /// An empty list, unlike null, goes through SetData and removes every shown item.
        /// </summary>
        [ContextMenu("Clear")]
        public void Clear()
        {
            var list = new List<int>();
            SetData(list);
        }

        /// <summary>
        /// Entries run from 0 to n-1, so each item's data equals its own index.
        /// </summary>
        [ContextMenu("SetTestData")]
        public void SetTestData()
        {
            var list = new List<object>();
            for (var i = 0; i < EdtorCreateItemCount; i++)
            {
                list.Add(i);
            }
            SetData(list);
        }
        #endregion
    }
}
