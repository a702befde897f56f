/*
 * Moves a player character along the map grid one frame at a time, using MapManager to test cells
 * and to turn grid positions into world points. Three fields hold the state: the current
 * direction, a queued turn direction, and the cell centre where that turn should happen, with
 * Vector3.zero meaning none. ChangeMoveDir and SetMoveDirAndPos update that state, and Update
 * calls ProssMove every frame to move the character and to carry out a queued turn at a cell
 * centre or when blocked.
 */
using UnityEngine;
using Pacman;

namespace PacmanOL
{
    public class PlayerChar : BaseChar
    {
        /// <summary>
        /// Vector3.zero means the character is standing still.
        /// </summary>
        private Vector3 m_CurMoveDir = Vector3.zero;
        /// <summary>
        /// A turn asked for that waits until the character reaches a cell where it can take it.
        /// </summary>
        private Vector3 m_RecordMoveDir = Vector3.zero;
        /// <summary>
        /// World centre of the cell where the queued turn is applied; it is set only while a turn
        /// is queued.
        /// </summary>
        private Vector3 m_RecordMovePos = Vector3.zero;

        public void Init()
        {
            if (m_BaseCharInfo == null)
            {
                m_BaseCharInfo = new PlayerCharInfo();
            }
            else
            {
                m_BaseCharInfo.Clear();
            }
        }

        override public void Clear()
        {
            base.Clear();
        }

        public new PlayerCharInfo GetBaseCharInfo()
        {
            if (m_BaseCharInfo is PlayerCharInfo)
            {
                return (PlayerCharInfo)m_BaseCharInfo;
            }

            return null;
        }

        override public void Update()
        {
            base.Update();
            ProssMove();
        }

        private void ProssMove()
        {
            if (m_CurMoveDir.magnitude == 0)
            {
                return;
            }

            // The step below is Speed * deltaTime along the direction, so speed 4 at 0.02 s moves
            // 0.08 along the axis.
            Vector3 CurPos = GetBaseCharInfo().GetPosition();
            float Speed = GetBaseCharInfo().GetMoveSpeed();
            float MoveDelta = Time.deltaTime;

            //我们要检查,我们能否过弯
            if (m_RecordMovePos.magnitude != 0)
            {
                //如果现在往记录的Pos走还会穿墙,那么说明我们就可以过弯了,到记录的Pos上
                //否则,就判断继续走会不会掉墙里面,掉墙不会修正位置,不掉墙就继续走
                float Dot = Vector3.Dot((m_RecordMovePos - CurPos).normalized, m_CurMoveDir);

                // While the turn point is still ahead the normalized offset matches the direction
                // and Dot is near 1; once it is reached or passed the offset is zero or reversed,
                // Dot falls below 0.9, and the character snaps onto the point and turns.
                if (Dot < 0.9f)
                {
                    ///说明至少现在方向上以及不匹配原有方向了,忽略这次偏移,直接检查当前方向能不能走
                    GetBaseCharInfo().SetPosition(m_RecordMovePos);
                    // Clearing the turn state here stops the same turn from being applied again
                    // next frame.
                    m_RecordMovePos = Vector3.zero;
                    m_CurMoveDir = m_RecordMoveDir;
                    m_RecordMoveDir = Vector3.zero;
                }
                else
                {
                    float MoveX = m_CurMoveDir.x * Speed * MoveDelta;
                    float MoveY = m_CurMoveDir.y * Speed * MoveDelta;
                    float MoveZ = m_CurMoveDir.z * Speed * MoveDelta;
                    //此时NEWPOS应该是需要固定的位置
                    Vector3 NewPos = CurPos + new Vector3(MoveX, MoveY, MoveZ);
                    // Tests the point half a unit ahead of NewPos, the leading edge of the
                    // character, so it stops before entering a blocked cell.
                    Position GridPoint = MapManager.GetInstance().VectorToPosition(NewPos + m_CurMoveDir * 0.5f);

                    if (MapManager.GetInstance().CanUsePosition(GridPoint))
                    {
                        GetBaseCharInfo().SetPosition(NewPos);
                    }
                    else
                    {
                        //如果现在该位置不可行进,那么会修正回原位置,并且把反方向赋予当前方向
                        //获得现在点的应有位置
                        Position CurGridPoint = MapManager.GetInstance().VectorToPosition(CurPos);
                        // Snaps to the centre of the current cell and takes the queued direction;
                        // the turn point is cleared so a new one is worked out.
                        CurPos = MapManager.GetInstance().PositionToVector(CurGridPoint);
                        GetBaseCharInfo().SetPosition(CurPos);
                        m_CurMoveDir = m_RecordMoveDir;
                        m_RecordMoveDir = Vector3.zero;
                        m_RecordMovePos = Vector3.zero;
                    }
                }
            }
            else
            {
                // No turn point yet: move straight on, and if a turn is queued, look for a cell
                // where it fits.
                float MoveX = m_CurMoveDir.x * Speed * MoveDelta;
                float MoveY = m_CurMoveDir.y * Speed * MoveDelta;
                float MoveZ = m_CurMoveDir.z * Speed * MoveDelta;
                //此时NEWPOS应该是需要固定的位置
                Vector3 NewPos = CurPos + new Vector3(MoveX, MoveY, MoveZ);
                Position GridPoint = MapManager.GetInstance().VectorToPosition(NewPos + m_CurMoveDir * 0.5f);

                if (m_RecordMoveDir.magnitude != 0)
                {
                    // The candidate turn point is the centre of the cell ahead; a probe 0.6 along
                    // the queued direction from there tests whether the neighbouring cell is open.
                    Vector3 RecordCheckPos = MapManager.GetInstance().PositionToVector(GridPoint);
                    m_RecordMovePos = RecordCheckPos;
                    RecordCheckPos += m_RecordMoveDir * 0.6f;
                    Position RecordGridPoint = MapManager.GetInstance().VectorToPosition(RecordCheckPos);
                    if (!MapManager.GetInstance().CanUsePosition(RecordGridPoint))
                    {
                        // If the side cell is blocked, the turn stays queued and is probed again
                        // at later cells.
                        m_RecordMovePos = Vector3.zero;
                    }
                }

                if (MapManager.GetInstance().CanUsePosition(GridPoint))
                {
                    GetBaseCharInfo().SetPosition(NewPos);
                }
                else
                {
                    //如果现在该位置不可行进,那么会修正回原位置,但是不会给出调整方向
                    //获得现在点的应有位置
                    Position CurGridPoint = MapManager.GetInstance().VectorToPosition(CurPos);
                    // Snaps to the centre of the current cell; if no turn is queued the direction
                    // becomes zero and the character stops.
                    CurPos = MapManager.GetInstance().PositionToVector(CurGridPoint);
                    GetBaseCharInfo().SetPosition(CurPos);
                    m_CurMoveDir = m_RecordMoveDir;
                    m_RecordMoveDir = Vector3.zero;
                }
            }
        }

        /// <summary>
        /// Hard reset: places the character at the centre of the grid position and drops any queued
        /// turn.
        /// </summary>
        public void SetMoveDirAndPos(Vector3 MoveDir, Position pos)
        {
            m_CurMoveDir = MoveDir;
            m_RecordMoveDir = Vector3.zero;
            m_RecordMovePos = Vector3.zero;
            Vector3 Pos = MapManager.GetInstance().PositionToVector(pos);
            GetBaseCharInfo().SetPosition(Pos);
        }

        /// <summary>
        /// A standing character starts at once, a reverse is applied at once, a sideways change is
        /// queued, and repeating the current direction cancels a queued turn.
        /// </summary>
        public void ChangeMoveDir(Vector3 MoveDir)
        {
            if (m_CurMoveDir.magnitude == 0)
            {
                m_CurMoveDir = MoveDir;
                m_RecordMoveDir = Vector3.zero;
            }
            else if (MoveDir != m_CurMoveDir)
            {
                // For unit axis directions, a dot product of exactly -1 means the exact opposite;
                // it is applied at once and any queued turn is kept.
                if (Vector3.Dot(MoveDir, m_CurMoveDir) == -1.0f)
                {
                    m_CurMoveDir = MoveDir;
                }
                else
                {
                    if (m_RecordMoveDir == MoveDir)
                    {
                        // Returning early keeps the turn point already found, so sending the same
                        // turn every frame does not reset it.
                        return;
                    }

                    m_RecordMoveDir = MoveDir;
                }
            }
            else
            {
                m_RecordMoveDir = Vector3.zero;
            }

            // Any other change makes ProssMove look for a turn point again from the next frame.
            m_RecordMovePos = Vector3.zero;
        }
    }
}
