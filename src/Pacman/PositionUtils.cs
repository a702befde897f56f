/*
 * Provides Vector2 extension methods for grid movement. GetDirection turns each axis into -1, 0 or
 * 1 with a small dead zone, IsFourDirection checks that at most one axis is non-zero, and
 * GetInGrid pulls one axis onto the grid point that the vector converts to.
 */
using UnityEngine;

namespace Pacman
{
    public static class PositionUtils
    {
        private const float ThresholdIn = 0.00001f;
        private const float ThresholdOut = 0.1f;

        /// <summary>
        /// (0,0) counts as four-directional, while (0.5,0.5) becomes (1,1) and does not.
        /// </summary>
        public static bool IsFourDirection(this Vector2 v)
        {
            Position direction = v.GetDirection(ThresholdIn);
            return direction.X == 0 || direction.Y == 0;
        }

        public static Position GetDirection(this Vector2 v, float threshold = ThresholdIn)
        {
            // With the default threshold, (0.3, -0.000001) gives (1, 0).
            var x = v.x > threshold ? 1 : v.x < -threshold ? -1 : 0;
            var y = v.y > threshold ? 1 : v.y < -threshold ? -1 : 0;
            return new Position(x, y);
        }

        public static Vector2 GetInGrid(this Vector2 v, float threshold = ThresholdOut)
        {
            // When x is more than threshold away from p.X, y is set to p.Y; the y test then uses
            // that new y.
            Position p = v;
            if (Mathf.Abs(v.x - p.X) > threshold)
            {
                v.y = p.Y;
            }
            if (Mathf.Abs(v.y - p.Y) > threshold)
            {
                v.x = p.X;
            }
            return v;
        }
    }
}
