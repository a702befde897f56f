/*
 * Breadth-first flood fill over map cells. A handler is called for each reached cell, and its
 * result decides whether that cell's neighbours are queued or the fill stops. The visited set and
 * queue are static and cleared on each call, so a handler must not start another fill.
 */
using System;
using System.Collections.Generic;

namespace Pacman
{
	public static class MapFloodFill
	{
		private static HashSet<Position> visited_ = new HashSet<Position>();
		private static Queue<Position> queue_ = new Queue<Position>();

        /// <summary>
        /// Marks a cell as visited when it is queued, so each cell is queued at most once per fill.
        /// It always returns Continue, so Sibling offers every neighbour.
        /// </summary>
        public static FFResult EnqueuePosition(int nx, int ny)
	    {
	        var np = new Position(nx, ny);
	        if (visited_.Contains(np) == false)
	        {
	            queue_.Enqueue(np);
		        visited_.Add(np);
	        }
	        return FFResult.Continue;
	    }

		public static bool FloodFill (this Map map, int x, int y, FloodFillHandler h)
		{
            visited_.Clear();
            queue_.Clear();

            EnqueuePosition(x, y);

		    while (queue_.Count != 0)
			{
				var np = queue_.Dequeue();
			    // Skip leaves the cell without expanding its neighbours, Break ends the fill with
			    // false, and Continue expands it.
			    switch (h(np.X, np.Y))
			    {
			        case FFResult.Continue:
			            break;
			        case FFResult.Skip:
			            continue;
			        case FFResult.Break:
			            return false;
			    }
				// Neighbours are queued regardless of walls; the handler decides by returning
				// Skip.
				map.Sibling (np.X, np.Y, EnqueuePosition);
			}

			return true;
		}

		/// <summary>
		/// Offers the in-bounds neighbours in the order X + 1, X - 1, Y + 1, Y - 1, and stops at
		/// the first Break.
		/// </summary>
		public static bool Sibling (this Map map, int x, int y, FloodFillHandler h)
		{
			Position np = new Position(x, y);
			if (np.X < map.Width - 1)
			{
				//right
				if (h(np.X + 1, np.Y) == FFResult.Break)
				{
					return false;
				}
			}
			if (np.X > 0)
			{
				//left
				if (h(np.X - 1, np.Y) == FFResult.Break)
				{
					return false;
				}
			}
			if (np.Y < map.Height - 1)
			{
				//top
				if (h(np.X, np.Y + 1) == FFResult.Break)
				{
					return false;
				}
			}
			if (np.Y > 0)
			{
				//bottom
				if (h(np.X, np.Y - 1) == FFResult.Break)
				{
					return false;
				}
			}
			return true;
		}
	}
}
