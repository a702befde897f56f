/*
 * Wraps a native grid state through CInterface calls on Handle. The state holds a Width×Height
 * weight map, items keyed by ulong ID with a cell and a weight, neighbour queries and path
 * finding. Query methods such as GetNearPositions return a count, and the results are then read
 * with GetPositions(count). Dispose releases the native object and zeroes Handle, and the
 * finalizer calls Dispose.
 */
using System;
using UnityEngine;

namespace Pacman
{
    /// <summary>
    /// The default constructor values, ID 0 at (-1,-1) with weight 0, stand for no item.
    /// </summary>
    public struct ItemInfo
    {
        public ulong ID;
        public int X;
        public int Y;
        public int Weight;

        public ItemInfo(ulong id = 0, int x = -1, int y = -1, int weight = 0)
        {
            ID = id;
            X = x;
            Y = y;
            Weight = weight;
        }
    }

    public partial class PacmanState : IDisposable
    {
        public IntPtr Handle { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }

        private Position[] m_positions;
        private ulong[] m_ids;

        /// <summary>
        /// Width and Height are kept for the row-major index arithmetic used when writing into the
        /// weight map.
        /// </summary>
        public PacmanState(int width, int height)
        {
            Handle = CInterface.pm_new(width, height);
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Releases the native object if this instance is collected without Dispose having been
        /// called.
        /// </summary>
        ~PacmanState()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Zeroing the handle makes further Dispose calls do nothing.
            if (Handle != IntPtr.Zero)
            {
                CInterface.pm_delete(Handle);
                Handle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Writes straight into native memory at index y*Width+x plus offset, copying
        /// min(weights.Length, Width*Height-offset) values; in Test, offset 100 on a 100-wide grid
        /// writes cell (0,1).
        /// </summary>
        public unsafe void SetWeightMap(int[] weights, int offset = 0)
        {
            int* ptr = (int*)CInterface.pm_getWeightMap(Handle);
            int count = Width * Height - offset;
            if (count > weights.Length)
                count = weights.Length;
            for (int i = 0; i < count; ++i)
                *(ptr + offset + i) = weights[i];
        }
        /// <summary>
        /// There is no bounds check, so x and y must lie inside the grid.
        /// </summary>
        public unsafe void SetBlock(int x, int y, int weight)
        {
            int* ptr = (int*)CInterface.pm_getWeightMap(Handle);
            *(ptr + y * Width + x) = weight;
        }

        public int GetWeight(int x, int y)
        {
            return CInterface.pm_getWeight(Handle, x, y);
        }

        //获取附近的位置
        public int GetNearPositions(int l, int u, int x, int y, int r, int count)
        {
            return CInterface.pm_getNearPositions(Handle, l, u, x, y, r, count);
        }
        /// <summary>
        /// Passes w as both the lower and upper argument.
        /// </summary>
        public int GetNearPositions(int w, int x, int y, int r, int count)
        {
            return GetNearPositions(w, w, x, y, r, count);
        }

        //获取附近的豆子，由豆子的位置标识
        public int GetNearItems(int l, int u, int x, int y, int r, int count)
        {
            return CInterface.pm_getNearItems(Handle, l, u, x, y, r, count);
        }
        public int GetNearItems(int w, int x, int y, int r, int count)
        {
            return GetNearItems(w, w, x, y, r, count);
        }

        public Position RandomPosition(int r = 0)
        {
            Position o = new Position(UnityEngine.Random.Range(0, Width), UnityEngine.Random.Range(0, Height));
            if (r <= 0)
                r = Width + Height;
            // Searches within r cells, which defaults to Width+Height, using bounds 0 and
            // int.MaxValue, and returns (-1,-1) when nothing is found.
            int count = GetNearPositions(0, int.MaxValue, o.X, o.Y, r, 1);
            if (count == 0)
                return new Position(-1, -1);
            return GetPositions(count)[0];
        }

        public Position RandomPosition(int x, int y, int r = 5)
        {
            // The upper bound of Range is exclusive, so with x=10 and r=5 the X coordinate is
            // drawn from 5 to 14.
            Position v = new Position(UnityEngine.Random.Range(x - r, x + r), UnityEngine.Random.Range(y - r, y + r));
            int count = GetNearPositions(0, int.MaxValue, v.X, v.Y, r, 1);
            if (count == 0)
                return new Position(-1, -1);
            return GetPositions(count)[0];
        }

        public void UpdateItem(ulong id, int x, int y, int weight)
        {
            // A NOWALK cell only logs a warning; the update still goes ahead.
            if (GetWeight(x, y) == MapManager.NOWALK)
            {
                Debug.LogWarning("updateItem on NOWALK!!!");
            }
            // A zero handle and a native failure both surface as OutOfMemoryException.
            if (Handle == IntPtr.Zero)
                throw new OutOfMemoryException();
            if (!CInterface.pm_updateItem(Handle, id, x, y, weight))
                throw new OutOfMemoryException();
        }

        public void DeleteItem(ulong id)
        {
            if (Handle != IntPtr.Zero)
                CInterface.pm_updateItem(Handle, id, -1, -1, 0);
        }

        public bool GetItemInfo(ulong id, out ItemInfo info)
        {
            int x = -1;
            int y = -1;
            int w = 0;
            bool found = CInterface.pm_getItemInfo(Handle, id, out x, out y, out w);
            // When the lookup fails, info holds the default of ID 0 at (-1,-1); new ItemInfo() would
            // leave the struct zeroed, at (0,0).
            info = found ? new ItemInfo(id, x, y, w) : new ItemInfo(0);
            return found;
        }
        public ItemInfo GetItemInfo(ulong id)
        {
            ItemInfo info;
            if (GetItemInfo(id, out info))
                return info;
            else
                return new ItemInfo(0);
        }

        public int GetItems(int x=0, int y=0, int w=1, int h=1)
        {
            return CInterface.pm_getItems(Handle, x, y, w, h);
        }

        public int FindPathWeight(int startX, int startY, int endX, int endY)
        {
            return CInterface.pm_findPathWeight(Handle, startX, startY, endX, endY);
        }

        public int FindPath(int startX, int startY, int endX, int endY)
        {
            return CInterface.pm_findPath(Handle, startX, startY, endX, endY);
        }

        /// <summary>
        /// Marks cells (0,0) to (2,0), (0,1) and (0,2) with -1, then logs one search result near
        /// (0,5).
        /// </summary>
        public static void Test()
        {
            using (PacmanState p = new PacmanState(100, 100))
            {
                p.SetWeightMap(new int[] { -1, -1, -1 }, 0);
                p.SetWeightMap(new int[] { -1 }, 100);
                p.SetWeightMap(new int[] { -1 }, 200);

                int count = p.GetNearPositions(0, 0, 0, 5, 1);
                Debug.Log(count);
                Position[] positions = p.GetPositions(1);
                Debug.Log(positions[0]);
            }
        }
    }
}
