namespace Pacman
{
    public partial class PacmanState
    {
        /// <summary>
        /// The cells found by the last GetNearPositions, FindPath or FindPathWeight, in order.
        /// The array holds count entries and is reused while the count stays the same.
        /// </summary>
        public Position[] GetPositions(int count)
        {
            if (m_positions == null || m_positions.Length != count)
                m_positions = new Position[count];
            CInterface.pm_getPositions(Handle, m_positions, count);
            return m_positions;
        }

        /// <summary>
        /// The item ids found by the last GetNearItems or GetItems, in order.
        /// </summary>
        public ulong[] GetIDs(int count)
        {
            if (m_ids == null || m_ids.Length != count)
                m_ids = new ulong[count];
            CInterface.pm_getIDs(Handle, m_ids, count);
            return m_ids;
        }
    }
}
