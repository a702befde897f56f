using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's states; PacManUtil.Lua_ChangeToState takes them by number (3 is the lobby).
/// </summary>
public enum EGameState
{
    eVersionState = 0,
    eVersionLoginState = 1,
    eLoginState = 2,
    eLobbyState = 3,
    ePlayState = 4,
    eReConnectionState = 5,
}

/// <summary>
/// A state: In on entry, Update every frame while it is current, Out on leaving. m_bUpdate is for
/// the state's own Update to test.
/// </summary>
public class BaseState
{
    public EGameState m_iKey;
    public bool m_bUpdate;

    public virtual void In() { }
    public virtual void Update(float time) { }
    public virtual void Out() { }
}

/// <summary>
/// Work done on one transition, between the old state's Out and the new state's In: Update runs
/// every frame until it returns true.
/// </summary>
public class BaseStateProduce
{
    public virtual void In() { }
    public virtual bool Update(float deltaTime) { return true; }
    public virtual void Out() { }
}

/// <summary>
/// Timed tries: Init(interval ms, count) makes Update report a try at once and then every
/// interval; the try after the last one is reported with isExit set.
/// </summary>
public class TTSWork
{
    int m_iInterval;
    int m_iCount;
    int m_iTimes;
    int m_iNextTime;

    public void Init(int interval, int count)
    {
        m_iInterval = interval;
        m_iCount = count;
        m_iTimes = 0;
        m_iNextTime = UtilityFun.GetTime();
    }

    public bool Update(out bool isExit)
    {
        isExit = false;
        if (UtilityFun.GetTime() < m_iNextTime)
            return false;
        m_iNextTime = UtilityFun.GetTime() + m_iInterval;
        m_iTimes++;
        isExit = m_iTimes > m_iCount;
        return true;
    }
}

public class StateManager
{
    Dictionary<EGameState, BaseState> m_dicState = new Dictionary<EGameState, BaseState>();
    Dictionary<EGameState, Dictionary<EGameState, BaseStateProduce>> m_dicProduce = new Dictionary<EGameState, Dictionary<EGameState, BaseStateProduce>>();
    BaseState m_curState;
    BaseStateProduce m_curProduce;
    bool m_bEntered;
    Queue<EGameState> m_changeQueue = new Queue<EGameState>();
    bool m_bChanging;

    public void RegistState(BaseState state)
    {
        m_dicState[state.m_iKey] = state;
    }

    public void RegistStateProduce(EGameState from, EGameState to, BaseStateProduce produce)
    {
        if (!m_dicProduce.ContainsKey(from))
            m_dicProduce[from] = new Dictionary<EGameState, BaseStateProduce>();
        m_dicProduce[from][to] = produce;
    }

    /// <summary>
    /// The state being entered counts as current from the moment it is asked for; a change asked
    /// for during another one follows it.
    /// </summary>
    public BaseState GetCurState()
    {
        return m_curState;
    }

    public void ChangeToState(EGameState key)
    {
        m_changeQueue.Enqueue(key);
        NextChange();
    }

    void NextChange()
    {
        if (m_bChanging)
            return;
        m_bChanging = true;
        while (m_changeQueue.Count > 0 && m_curProduce == null)
            Begin(m_changeQueue.Dequeue());
        m_bChanging = false;
    }

    void Begin(EGameState key)
    {
        BaseState next;
        if (!m_dicState.TryGetValue(key, out next))
        {
            Debug.LogError("state not registered: " + key);
            return;
        }
        Debug.Log("ChangeToState " + (m_curState == null ? "none" : m_curState.m_iKey.ToString()) + " -> " + key);
        Dictionary<EGameState, BaseStateProduce> produces = null;
        BaseStateProduce produce = null;
        if (m_curState != null)
        {
            if (m_bEntered)
                m_curState.Out();
            if (m_dicProduce.TryGetValue(m_curState.m_iKey, out produces))
                produces.TryGetValue(key, out produce);
        }
        m_curState = next;
        m_bEntered = false;
        if (produce != null)
        {
            m_curProduce = produce;
            produce.In();
        }
        else
        {
            Enter();
        }
    }

    void Enter()
    {
        m_bEntered = true;
        m_curState.In();
    }

    public void Update(float deltaTime)
    {
        if (m_curProduce != null)
        {
            BaseStateProduce produce = m_curProduce;
            if (!produce.Update(deltaTime))
                return;
            m_curProduce = null;
            m_bChanging = true;
            produce.Out();
            Enter();
            m_bChanging = false;
            NextChange();
            return;
        }
        if (m_curState != null && m_bEntered)
            m_curState.Update(deltaTime);
    }
}
