/*
 * Drives a character's legacy Animation clips from state strings held in a sibling PacObjInfo
 * component. Each Update reads the requested animation state and passes it to Play. Play resolves
 * a direction-specific clip name and decides whether to start it. That decision uses a static
 * transition table built once in Init, the last state and direction kept in fields, and the name
 * of an attack clip that Update waits on before it accepts new states.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationComponent : MonoBehaviour
{
    public static string Idle = "idle";
    public static string Run = "run";
    public static string Attack = "attack";
    public static string Dead = "dead";
    public static string yun = "yun";

    enum DirType
    {
        Up,
        Left,
        Down,
        Right
    };

    enum AnimType
    {
        Run,
        Idle
    }

    enum JZType
    {
        Nomal = 1,
        Jz1 = 2,
        Jz2 = 3
    }

    private Animation m_animCp;

    /// <summary>
    /// Transition table from the last state to the requested state. Negative blocks the change. In
    /// Play, &gt;= 0 allows a directional animation and &gt; 0 forces a replay of a non-directional
    /// one.
    /// </summary>
    private static Dictionary<string, Dictionary<string, float>> m_animDic;

    protected string m_lastAnimState;

    private string m_lastDir;

    /// <summary>
    /// States listed here get direction-aware handling in Play; any other state, such as Dead,
    /// takes the non-directional branch.
    /// </summary>
    private List<string> m_dirAnimation;

    /// <summary>
    /// Playing one of these states stores its clip name in m_needWaitEndAnim, so Update holds
    /// further changes until that clip stops.
    /// </summary>
    private List<string> m_needWaitEndList;

    private string m_needWaitEndAnim;

    public AnimationComponent()
    {
        m_lastAnimState = Idle;
        // Starting on Up while PacObjInfo defaults the direction to Down means the first Play call
        // sees a direction change and starts its clip at once.
        m_lastDir = CharManager.Up;
        m_dirAnimation = new List<string>()
        {
            Attack,Run,Idle, yun
        };

        m_needWaitEndList = new List<string>()
        {
            Attack
        };

        m_needWaitEndAnim = string.Empty;
    }

    void Start()
    {
        Init();
    }

    void Init()
    {
        // Static, so it is built by the first instance only.
        if (m_animDic != null)
            return;
        m_animDic = new Dictionary<string, Dictionary<string, float>>();

        // All five rows share one dictionary, so each later row overwrites the earlier ones. The
        // final values are those of the yun row, all 0.
        Dictionary<string, float> elem = new Dictionary<string, float>();
        m_animDic[Idle] = elem;
        m_animDic[Run] = elem;
        m_animDic[Attack] = elem;
        m_animDic[Dead] = elem;
        m_animDic[yun] = elem;

        m_animDic[Idle][Idle] = 0.0f;
        m_animDic[Idle][Run] = 0.0f;
        m_animDic[Idle][Attack] = 1.0f;
        m_animDic[Idle][Dead] = 0.0f;
        m_animDic[Idle][yun] = 1.0f;

        m_animDic[Run][Idle] = 0.0f;
        m_animDic[Run][Run] = 0.0f;
        m_animDic[Run][Attack] = 1.0f;
        m_animDic[Run][Dead] = 0.0f;
        m_animDic[Run][yun] = 1.0f;

        m_animDic[Attack][Idle] = -1.0f;
        m_animDic[Attack][Run] = -1.0f;
        m_animDic[Attack][Attack] = -1.0f;
        m_animDic[Attack][Dead] = -1.0f;
        m_animDic[Attack][yun] = -1.0f;

        m_animDic[Dead][Idle] = 0.0f;
        m_animDic[Dead][Run] = 0.0f;
        m_animDic[Dead][Attack] = 0.0f;
        m_animDic[Dead][Dead] = 0.0f;
        m_animDic[Dead][yun] = 0.0f;

        m_animDic[yun][Idle] = 0.0f;
        m_animDic[yun][Run] = 0.0f;
        m_animDic[yun][Attack] = 0.0f;
        m_animDic[yun][Dead] = 0.0f;
        m_animDic[yun][yun] = 0.0f;
    }

    void Update()
    {
        // The child Animation only serves as a readiness check. The frame that first finds it
        // returns without playing, and clips are then driven through the Animation stored in
        // PacObjInfo. Without a child Animation, nothing is ever played.
        if (m_animCp == null)
        {
            m_animCp = this.GetComponentInChildren<Animation>();
            return;
        }
        PacObjInfo info = this.GetComponent<PacObjInfo>();
        if (info == null)
        {
            return;
        }
        
        Animation anim = info.GetInfo<Animation>(PacObjInfo.U3DANIM);
        
        if (anim != null)
        {
            // While an attack clip is playing, state changes are ignored until it ends.
            if (m_lastAnimState.Equals(Attack))
            {
                if (anim.IsPlaying(m_needWaitEndAnim))
                {
                    return;
                }
                else
                {
                    // Clearing the name once the attack clip has stopped means a later Play does
                    // not stop a clip that already finished.
                    m_needWaitEndAnim = string.Empty;
                }
            }
        }
        
        // Falls back to Run when no state has been set.
        string animationState = info.GetInfo<string>(PacObjInfo.ANIMATIONSTATE, AnimationComponent.Run);
        if (info != null)
        {
            Play(animationState);
        }
    }

    public void Play(string stateAnimation, float time = 0.1f)
    {
        PacObjInfo info = this.GetComponent<PacObjInfo>();
        if (info == null)
        {
            return;
        }
        Animation anim = info.GetInfo<Animation>(PacObjInfo.U3DANIM);
        string emotionState = info.GetInfo<string>(PacObjInfo.EMOTIONSTATE);
        string direType = info.GetInfo<string>(PacObjInfo.ANIMATIONRECTION, CharManager.Down);
        if (anim != null)
        {
            //设置动画播放的方向
            string animName = StringHashBuff.GetVal(stateAnimation, "_");
            // The clip name is looked up through StringHashBuff from the state, "_" and the
            // direction.
            animName = StringHashBuff.GetVal(animName, direType);
            // Only a scared character's run switches to a separate clip variant; other states
            // ignore the flag.
            bool isScare = info.GetInfo<bool>(PacObjInfo.SCARED, false);
            if (isScare && stateAnimation.Equals("run"))
            {
                animName = StringHashBuff.GetVal(animName, "_scare");
            }
            // If the resolved clip does not exist, the call changes nothing, including the stored
            // state and direction.
            if (null != anim.GetClip(animName))
            {
                if (m_dirAnimation.Contains(stateAnimation))
                {
                    // A direction change always restarts the clip, whatever the transition table
                    // says; the state and the clip to wait for are kept as below.
                    if (!direType.Equals(m_lastDir))
                    {
                        anim.Play(animName);
                        m_lastDir = direType;
                        m_lastAnimState = stateAnimation;
                        if (m_needWaitEndList.Contains(stateAnimation))
                        {
                            m_needWaitEndAnim = animName;
                        }
                    }
                    else
                    {
                        // With the shared all-zero table this test always passes, so a
                        // same-direction request for Run, Idle, Attack or yun is always accepted.
                        // A state name absent from m_animDic makes this lookup throw
                        // KeyNotFoundException.
                        if (m_animDic[m_lastAnimState][stateAnimation] >= 0)
                        {
                            m_lastAnimState = stateAnimation;
                            if (m_needWaitEndList.Contains(stateAnimation))
                            {
                                m_needWaitEndAnim = animName;
                            }
                            // For Attack this stops and restarts the same clip, so repeating an
                            // attack in one direction replays it from the start.
                            if (m_needWaitEndAnim != string.Empty)
                            {
                                anim.Stop(m_needWaitEndAnim);
                            }
                            anim.Play(animName);
                        }
                    }
                }
                else
                {
                    if (!direType.Equals(m_lastDir))
                    {
                        anim.Play(animName);
                        m_lastDir = direType;
                    }
                    else
                    {
                        // With the all-zero table this never passes, so a non-directional state
                        // such as Dead only starts its clip on a direction change.
                        if (m_animDic[m_lastAnimState][stateAnimation] > 0)
                        {
                            anim.Play(animName);
                        }
                    }
                    // The state is recorded even when no clip was started, so the next table
                    // lookup uses it as the last state.
                    m_lastAnimState = stateAnimation;
                }
            }
        }
    }
}
