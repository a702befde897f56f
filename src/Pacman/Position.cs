/*
 * Gives grid cells value semantics: arithmetic, equality and hashing all compare X and Y, and
 * float points and Vector2 values are snapped to the nearest cell on the way in.
 */
using System;
using UnityEngine;

namespace Pacman
{
    /// <summary>
    /// A grid cell. Cells are centred on whole coordinates, so a float point belongs to the
    /// nearest one: (2.4, -0.6) is cell (2, -1).
    /// </summary>
    public struct Position : IEquatable<Position>
    {
        public int X;
        public int Y;

        public Position(int x, int y)
        {
            X = x;
            Y = y;
        }

        public Position(float x, float y)
        {
            // Adding 0.5 before flooring rounds halves upward: 2.5 gives 3 and -0.5 gives 0,
            // whereas a plain cast would truncate -0.6 to 0 instead of -1.
            X = (int)Math.Floor(x + 0.5f);
            Y = (int)Math.Floor(y + 0.5f);
        }

        /// <summary>
        /// Steps along the grid: the Manhattan distance.
        /// </summary>
        public int GetDistance(Position other)
        {
            return Math.Abs(X - other.X) + Math.Abs(Y - other.Y);
        }

        public static Position operator +(Position a, Position b)
        {
            return new Position(a.X + b.X, a.Y + b.Y);
        }

        public static Position operator -(Position a, Position b)
        {
            return new Position(a.X - b.X, a.Y - b.Y);
        }

        public static bool operator ==(Position a, Position b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(Position a, Position b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Goes through the float constructor, so (0.5, -0.5) becomes (1, 0); casting back to
        /// Vector2 gives whole coordinates, and any fraction is lost on the round trip.
        /// </summary>
        public static implicit operator Position(Vector2 v)
        {
            return new Position(v.x, v.y);
        }

        public static explicit operator Vector2(Position p)
        {
            return new Vector2(p.X, p.Y);
        }

        public bool Equals(Position other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Position && this == (Position)obj;
        }

        public override int GetHashCode()
        {
            // Equal cells always hash alike; different cells can collide, such as (1, 0) and (0,
            // 7919), and Equals then tells them apart.
            return X * 7919 + Y;
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }
    }
}
