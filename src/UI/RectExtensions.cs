/*
 * Overlap helpers for Rect values: one reports whether two rectangles touch or overlap, and the
 * other computes the area they share.
 */
using UnityEngine;

namespace UI
{
    #region RectExtensions
    public static class RectExtensions
    {
        public static bool IsInterSectioned(this Rect lhs, Rect rhs)
        {
            // Edges that only touch still count as intersecting, because false is returned only
            // when there is a strict gap on some side.
            return !(lhs.x > rhs.x + rhs.width ||
                lhs.x + lhs.width < rhs.x ||
                lhs.y > rhs.height + rhs.y ||
                lhs.y + lhs.height < rhs.y);
        }

        public static Rect InterSection(this Rect lhs, Rect rhs)
        {
            float x = Mathf.Max(lhs.x, rhs.x);
            float xMax = Mathf.Min(lhs.x + lhs.width, rhs.x + rhs.width);
            float y = Mathf.Max(lhs.y, rhs.y);
            float yMax = Mathf.Min(lhs.y + lhs.height, rhs.y + rhs.height);

            if (xMax >= x && yMax >= y)
            {
                return new Rect(x, y, xMax - x, yMax - y);
            }

            // Disjoint rects give an all-zero rect. Rects that only touch give a zero-width or
            // zero-height rect lying on the shared edge.
            return new Rect(0, 0, 0, 0);
        }
    }

    #endregion
}
