/*
 * Moves a character over the map grid each frame toward the direction stored as wanted in its
 * PacObjInfo. ProcessMove compares the wanted direction with the current facing using a table
 * built by Init. It then checks neighbouring cells through MapManager and moves the transform
 * smoothly along the chosen axis. After each move it writes the grid position and facing back to
 * PacObjInfo and the map state. A PacObjInfo on the same object is required; Start,
 * UpdatePosition, ProcessMove and CheckWantDir use it without a null check.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Pacman;

public class ControllerMoveCompnent : MonoBehaviour
{
    protected string m_animationState;
    
    /// <summary>
    /// Filled once by Init. For each current facing, it maps every wanted direction to 0 (same), 1
    /// (reverse) or -1 (perpendicular).
    /// </summary>
    private Dictionary<string, Dictionary<string, int>> m_dirDic = new Dictionary<string, Dictionary<string, int>>();

    private static float m_tolerant = 0.4f;
    private static float m_stepTolerant = 0.2f;

    /// <summary>
    /// Distance past a cell's coordinate, in the travel direction, within which CheckExceedPosition
    /// still treats the character as at that cell.
    /// </summary>
    private float m_Toleran = 0.45f;

    private static float s_frame;

    /// <summary>
    /// True for a frame when the character is stunned or when neither the wanted nor the current
    /// next cell can be entered.
    /// </summary>
    public bool m_bIsIdle;

    void Awake()
    {
        Init();
    }

	// Use this for initialization
    void Start()
    {
        PacObjInfo info = this.GetComponent<PacObjInfo>();
        info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Idle);
        info.SetInfo<string>(PacObjInfo.ANIMATIONRECTION, CharManager.Down);
        // Facing and wanted direction both start as Down, so ProcessMove first hits the 0 entry
        // and keeps trying downward until WANTDIR is written.
        info.SetInfo<string>(PacObjInfo.WANTDIR, CharManager.Down);
        m_animationState = CharManager.Idle;
	}

    public void SetPosition(Pacman.Position pos)
    {
        Vector3 vec = Singleton<MapManager>.GetInstance().PositionToVector(pos);
        transform.position = vec;
        UpdatePosition(pos);
    }

    protected void UpdatePosition(Pacman.Position pos)
    {
        PacObjInfo info = this.GetComponent<PacObjInfo>();
        info.SetInfo<Pacman.Position>(PacObjInfo.POSITION, pos);
        // The map-state weight comes from CWEIGHT, falling back to MapManager.PLAY.
        Singleton<MapManager>.GetInstance().m_pacmanState.UpdateItem(info.GetInfo<UInt64>(PacObjInfo.ID), pos.X, pos.Y, info.GetInfo<int>(PacObjInfo.CWEIGHT, MapManager.PLAY));
    }

    void Update()
    {
        // s_frame is static and shared, and is never below 0.3.
        s_frame = Math.Max(0.3f, Time.deltaTime);

        ProcessMove();
    }

    void Init()
    {
        List<string> dirList = new List<string>() {
            CharManager.Up,
            CharManager.Down,
            CharManager.Left,
            CharManager.Right,
        };

        //定义对应的距离
        Dictionary<string, int> dirDis = new Dictionary<string, int>() {
            { CharManager.Up, 1 },
            { CharManager.Down, 2 },
            { CharManager.Left, 4 },
            { CharManager.Right, 5 },
        };

        for (int i = 0; i < dirList.Count; i++)
        {
            for (int j = 0; j < dirList.Count; j++)
            {
                // The distances place each opposite pair one apart and each perpendicular pair 2
                // to 4 apart. For example, Up to Left is |1-4| = 3, giving -1, while Left to Right
                // is |4-5| = 1, giving 1.
                int dis = Math.Abs(dirDis[dirList[i]] - dirDis[dirList[j]]);
                if (!m_dirDic.ContainsKey(dirList[i]))
                {
                    m_dirDic.Add(dirList[i], new Dictionary<string, int>());
                }
                if (dis == 0)
                {
                    m_dirDic[dirList[i]].Add(dirList[j], 0);
                }
                else if (dis == 1)
                {
                    m_dirDic[dirList[i]].Add(dirList[j], 1);
                }
                else
                {
                    m_dirDic[dirList[i]].Add(dirList[j], -1);
                }
            }
        }
    }

    //获取此方向的位置
    Pacman.Position GetNextPosition(Pacman.Position in_pos, string dir)
    {
        // Y grows downward and X to the right; an unrecognised direction returns the position
        // unchanged.
        Pacman.Position curPos = in_pos;
        if (dir == CharManager.Right)
        {
            curPos.X += 1;
        }
        else if (dir == CharManager.Left)
        {
            curPos.X -= 1;
        }
        else if (dir == CharManager.Down)
        {
            curPos.Y += 1;
        }
        else if (dir == CharManager.Up)
        {
            curPos.Y -= 1;
        }
        return curPos;
    }

    //方向处理 0为继续处理， 1为替换为目标值， -1为停止
    int GetProcessWantGoByDir(string curDir, string wantDir)
    {
        return m_dirDic[curDir][wantDir];
    }

    void ProcessMove()
    {
        m_bIsIdle = false;
        PacObjInfo info = this.GetComponent<PacObjInfo>();
        // A stunned character neither moves nor records a new position or facing this frame.
        if (info.GetInfo<bool>(PacObjInfo.ISSTUN, false))
        {
            info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Stun);
            m_bIsIdle = true;
            return;
        }
        float speed = info.GetInfo<float>(PacObjInfo.SPEED, 0);
        float speedPlus = info.GetInfo<float>(PacObjInfo.SPEEDPLUS, 1);
        
        // Example: SPEED 4 with SPEEDPLUS 1.5 gives 6. The defaults are 0 and 1, so a missing
        // SPEED means no forward movement.
        float moveSpeed = speed * speedPlus;

        int attack = info.GetInfo<int>(PacObjInfo.ATTACK, 0);
        // Below 100 attack, a score-based penalty is subtracted. A penalty of 2 leaves 4 from 6, a
        // penalty of 7 floors the speed at 0.1, and a penalty exactly equal to the speed gives 0.
        if (attack < 100)
        {
            float speedPenalty = CharManager.GetMoveSpeedByScore(info.GetInfo<int>(PacObjInfo.SCORE, 0));
            if (speedPenalty > moveSpeed)
            {
                moveSpeed = 0.1f;
            }
            else
            {
                moveSpeed = moveSpeed - speedPenalty;
            }
        }
        // Caps one frame's step at 0.15 * speed, however long the frame took.
        float moveTime = Math.Min(0.15f, Time.deltaTime);
        string curDir = info.GetInfo<string>(PacObjInfo.ANIMATIONRECTION, CharManager.Down);
        string wantDir = info.GetInfo<string>(PacObjInfo.WANTDIR, CharManager.Down);
        int moveResult = GetProcessWantGoByDir(curDir, wantDir);
        string processDir = wantDir;
        Pacman.Position oldPos = Singleton<MapManager>.GetInstance().VectorToPosition(this.gameObject.transform.position);
        // A reversal switches the facing at once; a perpendicular turn keeps the old facing until
        // the checks below allow the turn.
        if (moveResult == 1)
        {
            curDir = wantDir;
        }
        Pacman.Position newPos;
        processDir = GetProcessWantGoByPos(curDir, wantDir, oldPos, out newPos);
        // Both the wanted and current next cells are blocked: the character slides toward the
        // current cell's coordinate, clamped so it stops there, and is reported idle.
        if (oldPos == newPos)
        {
            MoveToPosition(processDir, newPos, moveTime, moveSpeed, true);
            m_bIsIdle = true;
        }
        else
        {
            // Inside the turning window of the current cell, the chosen direction (possibly the
            // new turn) is applied. Otherwise the character keeps moving along its facing, and
            // that facing is what gets stored.
            if (CheckExceedPosition(curDir, oldPos))
            {
                // Clamping is requested only when a perpendicular turn has been chosen.
                MoveToPosition(processDir, oldPos, moveTime, moveSpeed, (moveResult == -1 && processDir == wantDir));
            }
            else
            {
                processDir = curDir;
                MoveToPosition(processDir, oldPos, moveTime, moveSpeed, (moveResult == -1 && processDir == wantDir));
            }
            info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
        }
        // The stored cell is recomputed from the moved transform, so it changes once
        // VectorToPosition maps the new world position to another cell.
        Pacman.Position pos = Singleton<MapManager>.GetInstance().VectorToPosition(this.transform.position);
        info.SetInfo<Pacman.Position>(PacObjInfo.POSITION, pos);
        info.SetInfo<string>(PacObjInfo.ANIMATIONRECTION, processDir);
        Singleton<MapManager>.GetInstance().m_pacmanState.UpdateItem(info.GetInfo<UInt64>(PacObjInfo.ID), pos.X, pos.Y, info.GetInfo<int>(PacObjInfo.CWEIGHT, MapManager.PLAY));
    }

    //检测是否超过位置
    bool CheckExceedPosition(string dir, Pacman.Position pos)
    {
        // Compares cell indices directly with world x and negated z, over a band from 0.1 before
        // the cell to m_Toleran past it. Moving right into X = 3, for example, any x in (2.9,
        // 3.45) counts as at the cell.
        if (CharManager.Up.Equals(dir))
        {
            if (-this.transform.position.z < pos.Y + 0.1f && -this.transform.position.z > pos.Y - m_Toleran)
            {
                return true;
            }
        }
        else if (CharManager.Down.Equals(dir))
        {
            if (-this.transform.position.z > pos.Y - 0.1f && -this.transform.position.z < pos.Y + m_Toleran)
            {
                return true;
            }
        }
        else if (CharManager.Left.Equals(dir))
        {
            if (this.transform.position.x < pos.X + 0.1f && this.transform.position.x > pos.X - m_Toleran)
            {
                return true;
            }
        }
        else if (CharManager.Right.Equals(dir))
        {
            if (this.transform.position.x > pos.X - 0.1f && this.transform.position.x < pos.X + m_Toleran)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Advances along the direction's axis by time * speed and moves the other axis 20% of the way
    /// toward newPos on each call, so a 0.5 sideways offset becomes 0.4, then 0.32. With bTouchPos
    /// set, the moving axis is clamped so it does not pass newPos's coordinate.
    /// </summary>
    void MoveToPosition(string dir, Pacman.Position newPos, float time, float speed, bool bTouchPos = false)
    {
        Vector3 cPos = transform.position;
        Vector3 newPosVec = Singleton<MapManager>.GetInstance().PositionToVector(newPos);
        if (dir == CharManager.Right)
        {
            cPos.x += (time * speed);
            if (bTouchPos && cPos.x > newPosVec.x)
            {
                cPos.x = newPosVec.x;
            }
            cPos.z = cPos.z * (1 - 0.2f) + newPosVec.z * (0.2f);
        }
        else if (dir == CharManager.Left)
        {
            cPos.x -= (time * speed);
            if (bTouchPos && cPos.x < newPosVec.x)
            {
                cPos.x = newPosVec.x;
            }
            cPos.z = cPos.z * (1 - 0.2f) + newPosVec.z * (0.2f);
        }
        else if (dir == CharManager.Down)
        {
            cPos.z -= (time * speed);
            if (bTouchPos && cPos.z < newPosVec.z)
            {
                cPos.z = newPosVec.z;
            }
            cPos.x = cPos.x * (1 - 0.2f) + newPosVec.x * (0.2f);
        }
        else if (dir == CharManager.Up)
        {
            cPos.z += (time * speed);
            if (bTouchPos && cPos.z > newPosVec.z)
            {
                cPos.z = newPosVec.z;
            }
            cPos.x = cPos.x * (1 - 0.2f) + newPosVec.x * (0.2f);
        }
        transform.position = cPos;
    }

    string GetProcessWantGoByPos(string curDir, string wantDir, Pacman.Position oldPos, out Pacman.Position newPos)
    {
        // Prefers the wanted direction when its next cell is usable. Otherwise it falls back to
        // the current facing, and to oldPos when that cell is blocked too; curDir is returned even
        // in that last case.
        newPos = GetNextPosition(oldPos, wantDir);
        if (Singleton<MapManager>.GetInstance().CanUsePosition(newPos))
        {
            return wantDir;
        }
        else
        {
            newPos = GetNextPosition(oldPos, curDir);
            if (!Singleton<MapManager>.GetInstance().CanUsePosition(newPos))
            {
                newPos = oldPos;
            }
            return curDir;
        }
    }
    
    /// <summary>
    /// Writes keyboard input into the wanted direction and the run state. When several keys are
    /// held, the priority is Up, then Left, then Down, then Right. With no key held, the previous
    /// wanted direction stays.
    /// </summary>
    void ProcessConttroller()
    {
        PacObjInfo info = this.GetComponent<PacObjInfo>();
        if (info == null)
            return;
        if (info.GetInfo<bool>(PacObjInfo.ISSTUN, false))
        {
            info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Stun);
            return;
        }
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
            info.SetInfo<string>(PacObjInfo.WANTDIR, CharManager.Up);
        }
        else if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
            info.SetInfo<string>(PacObjInfo.WANTDIR, CharManager.Left);
        }
        else if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
            info.SetInfo<string>(PacObjInfo.WANTDIR, CharManager.Down);
        }
        else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
            info.SetInfo<string>(PacObjInfo.WANTDIR, CharManager.Right);
        }
    }

    /// <summary>
    /// Tests the cell next to position in the wanted direction and sets the facing to that
    /// direction only if the cell is usable.
    /// </summary>
    bool CheckWantDir(Pacman.Position position)
    {
        PacObjInfo info = this.GetComponent<PacObjInfo>();
        string wantDir = info.GetInfo<string>(PacObjInfo.WANTDIR, CharManager.Down);
        if (CharManager.Up.Equals(wantDir))
        {
            position.Y = position.Y - 1;
        }
        else if (CharManager.Down.Equals(wantDir))
        {
            position.Y = position.Y + 1;
        }
        else if (CharManager.Left.Equals(wantDir))
        {
            position.X = position.X - 1;
        }
        else if (CharManager.Right.Equals(wantDir))
        {
            position.X = position.X + 1;
        }
        if (Singleton<MapManager>.GetInstance().CanUsePosition(position))
        {
            info.SetInfo<string>(PacObjInfo.ANIMATIONRECTION, wantDir);
            return true;
        }
        return false;
    }
}
