using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Pacman
{
    /// <summary>
    /// The grid library behind PacmanState. pm_new gives a handle to a grid: a row-major weight
    /// map, which callers write through the pointer from pm_getWeightMap, and items (id, cell,
    /// weight) placed on its cells. A cell weighs its map weight plus the weights of the items on
    /// it, except that a map weight of int.MinValue (no walk) stays as it is. Distances are grid
    /// steps (Manhattan); results come nearest first, ties by row, column and id. A query returns
    /// a count, and pm_getPositions / pm_getIDs read back the results of the last one.
    /// </summary>
    public static class CInterface
    {
        private const int NOWALK = int.MinValue;

        private struct Item
        {
            public int X;
            public int Y;
            public int Weight;
        }

        private class Grid
        {
            public int Width;
            public int Height;
            public int[] Map;
            public long[] ItemWeights;
            public Dictionary<ulong, Item> Items = new Dictionary<ulong, Item>();
            public List<Position> Positions = new List<Position>();
            public List<ulong> IDs = new List<ulong>();

            public bool Inside(long x, long y)
            {
                return x >= 0 && y >= 0 && x < Width && y < Height;
            }

            public int Weight(int x, int y)
            {
                int w = Map[x + y * Width];
                if (w == NOWALK)
                    return NOWALK;
                return (int)Math.Max(int.MinValue + 1L, Math.Min(int.MaxValue, w + ItemWeights[x + y * Width]));
            }
        }

        private static readonly Dictionary<IntPtr, Grid> s_grids = new Dictionary<IntPtr, Grid>();
        private static long s_lastHandle;

        private static Grid Get(IntPtr s)
        {
            lock (s_grids)
            {
                Grid g;
                if (!s_grids.TryGetValue(s, out g))
                    throw new ObjectDisposedException("PacmanState");
                return g;
            }
        }

        /// <summary>
        /// The weight map starts at 0 everywhere. It is pinned, so its address stays valid until
        /// pm_delete.
        /// </summary>
        public static IntPtr pm_new(int width, int height)
        {
            Grid g = new Grid();
            g.Width = width;
            g.Height = height;
            g.Map = GC.AllocateArray<int>(width * height, true);
            g.ItemWeights = new long[width * height];
            lock (s_grids)
            {
                IntPtr s = new IntPtr(++s_lastHandle);
                s_grids[s] = g;
                return s;
            }
        }

        public static void pm_delete(IntPtr s)
        {
            lock (s_grids)
                s_grids.Remove(s);
        }

        public static IntPtr pm_getWeightMap(IntPtr s)
        {
            return Marshal.UnsafeAddrOfPinnedArrayElement(Get(s).Map, 0);
        }

        /// <summary>
        /// Outside the map every cell is no walk.
        /// </summary>
        public static int pm_getWeight(IntPtr s, int x, int y)
        {
            Grid g = Get(s);
            return g.Inside(x, y) ? g.Weight(x, y) : NOWALK;
        }

        /// <summary>
        /// Cells within r steps of (x, y) whose weight lies in [l, u]; at most count of them.
        /// </summary>
        public static int pm_getNearPositions(IntPtr s, int l, int u, int x, int y, int r, int count)
        {
            Grid g = Get(s);
            g.Positions.Clear();
            var found = new List<Position>();
            for (long cy = Math.Max(0L, (long)y - r); cy < g.Height && cy <= (long)y + r; ++cy)
            {
                long rest = r - Math.Abs(cy - y);
                for (long cx = Math.Max(0L, x - rest); cx < g.Width && cx <= x + rest; ++cx)
                {
                    int w = g.Weight((int)cx, (int)cy);
                    if (w >= l && w <= u)
                        found.Add(new Position((int)cx, (int)cy));
                }
            }
            Position o = new Position(x, y);
            found.Sort((a, b) => Compare(o, true, a, 0, b, 0));
            for (int i = 0; i < found.Count && i < count; ++i)
                g.Positions.Add(found[i]);
            return g.Positions.Count;
        }

        /// <summary>
        /// Items within r steps of (x, y) whose own weight lies in [l, u]; at most count of them.
        /// </summary>
        public static int pm_getNearItems(IntPtr s, int l, int u, int x, int y, int r, int count)
        {
            Position o = new Position(x, y);
            return FindItems(Get(s), o, true, count, item =>
                item.Weight >= l && item.Weight <= u && o.GetDistance(new Position(item.X, item.Y)) <= r);
        }

        /// <summary>
        /// Items on the w by h cells whose top left cell is (x, y), by row and column.
        /// </summary>
        public static int pm_getItems(IntPtr s, int x, int y, int w, int h)
        {
            return FindItems(Get(s), new Position(x, y), false, int.MaxValue, item =>
                item.X >= x && item.X < (long)x + w && item.Y >= y && item.Y < (long)y + h);
        }

        /// <summary>
        /// Places, moves or (at a cell outside the map, such as -1,-1) removes an item. It returns
        /// false only for a deleted grid.
        /// </summary>
        public static bool pm_updateItem(IntPtr s, ulong id, int x, int y, int weight)
        {
            Grid g;
            lock (s_grids)
            {
                if (!s_grids.TryGetValue(s, out g))
                    return false;
            }
            Item old;
            if (g.Items.TryGetValue(id, out old))
            {
                g.ItemWeights[old.X + old.Y * g.Width] -= old.Weight;
                g.Items.Remove(id);
            }
            if (g.Inside(x, y))
            {
                Item item;
                item.X = x;
                item.Y = y;
                item.Weight = weight;
                g.Items[id] = item;
                g.ItemWeights[x + y * g.Width] += weight;
            }
            return true;
        }

        public static bool pm_getItemInfo(IntPtr s, ulong id, out int x, out int y, out int w)
        {
            Item item;
            bool found = Get(s).Items.TryGetValue(id, out item);
            x = found ? item.X : -1;
            y = found ? item.Y : -1;
            w = found ? item.Weight : 0;
            return found;
        }

        /// <summary>
        /// The shortest path as cells from start to end, both included; 0 when there is none.
        /// Cells of int.MinValue are never walked.
        /// </summary>
        public static int pm_findPath(IntPtr s, int startX, int startY, int endX, int endY)
        {
            return FindPath(Get(s), startX, startY, endX, endY, false);
        }

        /// <summary>
        /// As pm_findPath, but it goes round cells of negative weight (cells where characters
        /// stand) other than the start and the end.
        /// </summary>
        public static int pm_findPathWeight(IntPtr s, int startX, int startY, int endX, int endY)
        {
            return FindPath(Get(s), startX, startY, endX, endY, true);
        }

        public static int pm_getPositions(IntPtr s, Position[] positions, int count)
        {
            Grid g = Get(s);
            int n = Math.Min(Math.Min(count, positions.Length), g.Positions.Count);
            g.Positions.CopyTo(0, positions, 0, n);
            return n;
        }

        public static int pm_getIDs(IntPtr s, ulong[] ids, int count)
        {
            Grid g = Get(s);
            int n = Math.Min(Math.Min(count, ids.Length), g.IDs.Count);
            g.IDs.CopyTo(0, ids, 0, n);
            return n;
        }

        private static int Compare(Position o, bool byDistance, Position a, ulong idA, Position b, ulong idB)
        {
            int c = byDistance ? o.GetDistance(a).CompareTo(o.GetDistance(b)) : 0;
            if (c == 0)
                c = a.Y.CompareTo(b.Y);
            if (c == 0)
                c = a.X.CompareTo(b.X);
            return c != 0 ? c : idA.CompareTo(idB);
        }

        private static int FindItems(Grid g, Position o, bool byDistance, int count, Func<Item, bool> match)
        {
            g.IDs.Clear();
            var found = new List<KeyValuePair<ulong, Item>>();
            foreach (var pair in g.Items)
            {
                if (match(pair.Value))
                    found.Add(pair);
            }
            found.Sort((a, b) => Compare(o, byDistance, new Position(a.Value.X, a.Value.Y), a.Key, new Position(b.Value.X, b.Value.Y), b.Key));
            for (int i = 0; i < found.Count && i < count; ++i)
                g.IDs.Add(found[i].Key);
            return g.IDs.Count;
        }

        private static int FindPath(Grid g, int sx, int sy, int ex, int ey, bool avoidNegative)
        {
            g.Positions.Clear();
            if (!g.Inside(sx, sy) || !g.Inside(ex, ey) || g.Weight(sx, sy) == NOWALK || g.Weight(ex, ey) == NOWALK)
                return 0;
            int start = sx + sy * g.Width;
            int end = ex + ey * g.Width;
            int[] from = new int[g.Width * g.Height];
            for (int i = 0; i < from.Length; ++i)
                from[i] = -1;
            from[start] = start;
            var queue = new Queue<int>();
            queue.Enqueue(start);
            int[] dx = { 1, -1, 0, 0 };
            int[] dy = { 0, 0, 1, -1 };
            while (queue.Count > 0 && from[end] < 0)
            {
                int c = queue.Dequeue();
                for (int k = 0; k < 4; ++k)
                {
                    int nx = c % g.Width + dx[k];
                    int ny = c / g.Width + dy[k];
                    int n = nx + ny * g.Width;
                    if (!g.Inside(nx, ny) || from[n] >= 0)
                        continue;
                    int w = g.Weight(nx, ny);
                    if (w == NOWALK || (avoidNegative && w < 0 && n != end))
                        continue;
                    from[n] = c;
                    queue.Enqueue(n);
                }
            }
            if (from[end] < 0)
                return 0;
            for (int c = end; ; c = from[c])
            {
                g.Positions.Add(new Position(c % g.Width, c / g.Width));
                if (c == start)
                    break;
            }
            g.Positions.Reverse();
            return g.Positions.Count;
        }
    }
}
