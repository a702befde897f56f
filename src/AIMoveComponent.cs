/*
 * Moves an AI character along the grid cells in m_ListPosition. A caller fills the array and calls
 * StartMove with the number of valid entries; Update then heads for entry curPosition, starting at
 * 1, and advances once that entry is within one frame's step. When the path is used up, the
 * character keeps running in its facing direction until the cell ahead is unusable, then centres
 * on its current cell and goes Idle. Each frame, UpdatePosition writes the resulting cell to
 * PacObjInfo and to the shared PacmanState.
 */
using UnityEngine;

public class AIMoveComponent : MonoBehaviour
{
    /// <summary>
    /// The array is sized from this value once, when the component is built, so changing it later
    /// does not resize existing arrays.
    /// </summary>
    public static int s_MaxAiPoint = 100;

    /// <summary>
    /// Index of the path entry being headed for.
    /// </summary>
    protected int curPosition;

    /// <summary>
    /// Count of valid entries; when curPosition is at least this value, Update runs the
    /// free-running branch.
    /// </summary>
    public int effPosition;
    public Pacman.Position[] m_ListPosition = new Pacman.Position[s_MaxAiPoint];

    void Awake()
    {

    }

    public void StartMove(int count)
    {
        effPosition = count;
        // Starting at 1 means entry 0 is never targeted.
        curPosition = 1;
    }

    public void Stop()
    {
        // Zeroing both puts Update into the free-running branch.
        effPosition = 0;
        curPosition = 0;

        PacObjInfo info = GetComponent<PacObjInfo>();

        info.SetInfo<string>(PacObjInfo.AISTATE, string.Empty);
    }

    public void SetPosition(Pacman.Position pos)
    {

        Vector3 postion = MapManager.Instance.PositionToVector(pos);
        transform.position = postion;

        UpdatePosition(pos);
    }

    void Update()
    {
        // Caps a frame at 0.2 s, so a long stall moves the character at most 0.2 s worth of
        // distance.
        float deltaTime = System.Math.Min(0.2f, Time.deltaTime);
        PacObjInfo roleInfo = GetComponent<PacObjInfo>();

        // A stun freezes movement and keeps the path progress.
        if (roleInfo.GetInfo<bool>(PacObjInfo.ISSTUN, false))
        {
            roleInfo.SetInfo(PacObjInfo.ANIMATIONSTATE, CharManager.Stun);
            return;
        }
        if (curPosition >= effPosition)
        {
            roleInfo.SetInfo(PacObjInfo.AISTATE, string.Empty);
            string animDir = roleInfo.GetInfo(PacObjInfo.ANIMATIONRECTION, CharManager.Down);

            string animState = roleInfo.GetInfo(PacObjInfo.ANIMATIONSTATE, CharManager.Run);

            // An Idle character stays put until some other code changes its animation state.
            if (animState == CharManager.Idle)
            {
                return;
            }
            Pacman.Position curPos;
            if (roleInfo.TryGetInfo<Pacman.Position>(PacObjInfo.POSITION, out curPos))
            {
                // The target is one cell ahead in the facing direction; Down increases Y and Up
                // decreases it. Any other direction leaves the target on the current cell.
                Pacman.Position moveTarget = curPos;

                if (animDir == CharManager.Right)
                {
                    moveTarget.X += 1;
                }
                else if (animDir == CharManager.Left)
                {
                    moveTarget.X -= 1;
                }
                else if (animDir == CharManager.Down)
                {
                    moveTarget.Y += 1;
                }
                else if (animDir == CharManager.Up)
                {
                    moveTarget.Y -= 1;
                }

                bool canMove = MapManager.Instance.CanUsePosition(moveTarget);

                float moveSpeed = roleInfo.GetInfo<float>(PacObjInfo.SPEED, 0);

                int attack = roleInfo.GetInfo<int>(PacObjInfo.ATTACK, 0);
                // Below 100 attack, a score-based amount is taken off the speed, with a floor of
                // 0.1: speed 5 and a penalty of 1.5 give 3.5, a penalty of 6 gives 0.1, and equal
                // values give 0.
                if (attack < 100)
                {
                    float speedScore = CharManager.GetMoveSpeedByScore(roleInfo.GetInfo<int>(PacObjInfo.SCORE, 0));
                    if (speedScore > moveSpeed)
                    {
                        moveSpeed = 0.1f;
                    }
                    else
                    {
                        moveSpeed -= speedScore;
                    }
                }

                if (canMove)
                {//允许移动
                    Vector3 targetPos = MapManager.Instance.PositionToVector(moveTarget);


                    Vector3 offset = targetPos - transform.position;

                    // The position is not clamped to the target, so the step can pass the cell
                    // centre; the cell is recomputed from the world position below.
                    float deltaDis = moveSpeed * deltaTime;
                    offset.Normalize();
                    transform.position = transform.position + offset * deltaDis;
                }
                else
                {
                    //不允许移动只能对齐位置
                    Vector3 targetPos = MapManager.Instance.PositionToVector(curPos);

                    Vector3 offset = targetPos - transform.position;

                    float sqrLen = offset.sqrMagnitude;

                    float deltaDis = moveSpeed * deltaTime;

                    offset.Normalize();

                    // The step stops at the centre rather than passing it.
                    transform.position = transform.position + offset * Mathf.Min(deltaDis, Vector3.Distance(transform.position, targetPos));

                    // The character goes Idle once it is within one step of the centre.
                    if (deltaDis * deltaDis > sqrLen)
                    {
                        roleInfo.SetInfo(PacObjInfo.ANIMATIONSTATE, CharManager.Idle);
                    }
                }

                UpdatePosition(MapManager.Instance.VectorToPosition(transform.position));
            }
        }
        else
        {
            // Same speed rule as the free-running branch; a change to it must be made in both
            // places.
            float moveSpeed = roleInfo.GetInfo<float>(PacObjInfo.SPEED, 0);

            int attack = roleInfo.GetInfo<int>(PacObjInfo.ATTACK, 0);
            if (attack < 100)
            {
                float speedScore = CharManager.GetMoveSpeedByScore(roleInfo.GetInfo<int>(PacObjInfo.SCORE, 0));
                if (speedScore > moveSpeed)
                {
                    moveSpeed = 0.1f;
                }
                else
                {
                    moveSpeed -= speedScore;
                }
            }
            Pacman.Position targetPos = m_ListPosition[curPosition];
            Vector3 worldPos = MapManager.Instance.PositionToVector(targetPos);

            Pacman.Position curPos = MapManager.Instance.VectorToPosition(transform.position);

            Pacman.Position delta = targetPos - curPos;

            // The direction comes from the cell delta, with X checked before Y; a zero delta
            // leaves the animation as it was.
            if (delta.X > 0)
            {
                roleInfo.SetInfo(PacObjInfo.ANIMATIONRECTION, CharManager.Right);
                roleInfo.SetInfo(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
            }
            else if (delta.X < 0)
            {
                roleInfo.SetInfo(PacObjInfo.ANIMATIONRECTION, CharManager.Left);
                roleInfo.SetInfo(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
            }
            else if (delta.Y > 0)
            {
                roleInfo.SetInfo(PacObjInfo.ANIMATIONRECTION, CharManager.Down);
                roleInfo.SetInfo(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
            }
            else if (delta.Y < 0)
            {
                roleInfo.SetInfo(PacObjInfo.ANIMATIONRECTION, CharManager.Up);
                roleInfo.SetInfo(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
            }


            Vector3 offset = worldPos - transform.position;

            float sqrLen = offset.sqrMagnitude;

            float deltaDis = moveSpeed * deltaTime;

            // The entry counts as reached when it is within one step: at speed 4 and 0.05 s the
            // step is 0.2, so any target closer than 0.2 advances the index, and the character
            // does not move on that frame.
            if (deltaDis * deltaDis > sqrLen)
            {
                ++curPosition;
            }
            else
            {
                offset.Normalize();
                transform.position = transform.position + offset * deltaDis;
            }
            UpdatePosition(MapManager.Instance.VectorToPosition(transform.position));
        }
    }

    /// <summary>
    /// Records the cell in PacObjInfo and in the shared state under the character's ID, with
    /// CWEIGHT defaulting to MapManager.PLAY.
    /// </summary>
    protected void UpdatePosition(Pacman.Position pos)
    {
        PacObjInfo info = GetComponent<PacObjInfo>();
        info.SetInfo<Pacman.Position>(PacObjInfo.POSITION, pos);

        MapManager.Instance.m_pacmanState.UpdateItem(info.GetInfo(PacObjInfo.ID, (ulong)0), pos.X, pos.Y, info.GetInfo(PacObjInfo.CWEIGHT, MapManager.PLAY));
    }

}
