/*
 * Schedules an AI character's thinking through the shared queue in AIManagaer. While m_bThink is
 * false, Update asks the manager to enqueue this component once the think interval has passed
 * since the last think. Once AIManagaer.Update dequeues it and sets m_bThink, the next Update here
 * runs Think, clears the flag and stamps the time. m_bQueue is shared with AIManagaer.AddAI and
 * stops the component being queued twice. The bomb callbacks cut the score and spill part of it as
 * beans through DeadComponent.
 */
using Pro;
using UnityEngine;

public class AIComponent : BhAIComponent
{
    /// <summary>
    /// Taken from Time.realtimeSinceStartup, so time scaling does not stretch the think interval.
    /// </summary>
    public float m_fLastThinkTime;
    public bool m_bThink = false;
    public bool m_bQueue = false;
    public float m_fThinkTime = 0.03f;

    void Awake()
    {
        // The tree is built in Awake, so it exists before the first Update can reach Think.
        m_kBhTree = new CDRBhTree(this);
        m_kBhTree.Init();
    }

    public void Cleanup()
    {
        PacObjInfo info = GetComponent<PacObjInfo>();

        info.SetInfo<string>(PacObjInfo.AISTATE, string.Empty);
        m_bThink = false;
        m_bQueue = false;
    }

    void Update()
    {
        if (!m_bThink)
        {
            // The interval is reset to 0.03 seconds on each waiting frame, so any other value set
            // on the field is overwritten before the check below.
            m_fThinkTime = 0.03f;
            // Example: a last think at 10.00 s enqueues on the first frame after 10.03 s; later
            // frames call AddAI again, but it returns early while m_bQueue is set.
            if (m_fThinkTime < Time.realtimeSinceStartup - m_fLastThinkTime)
            {
                AIManagaer.Instance.AddAI(this);
            }
        }
        else
        {
            Think();
            m_bThink = false;
            m_fLastThinkTime = Time.realtimeSinceStartup;
        }
    }

    public void OnBoomEnd()
    {
        //删除之前添加的停顿标记
        PacObjInfo roleInfo = this.GetComponent<PacObjInfo>();
        if (roleInfo != null)
        {
            // SPEEDPLUS goes back to 1 whatever BOOMKILL holds.
            roleInfo.SetInfo(PacObjInfo.SPEEDPLUS, 1);
            if (roleInfo.GetInfo(PacObjInfo.BOOMKILL, 0) == 0)
            {
                int score = roleInfo.GetInfo(PacObjInfo.SCORE, 0);
                // The score keeps 80% and 20% is spilled, both truncated: 50 gives 40 and 10, but
                // 7 gives 5 and 1.
                roleInfo.SetInfo(PacObjInfo.SCORE, (int)(score * 0.8f));
                DeadComponent deadComponet = GetComponent<DeadComponent>();
                if (deadComponet != null)
                {
                    deadComponet.CreateBean(roleInfo, (int)(score * 0.2f), false);
                    deadComponet.StartStun();
                }
            }

        }
    }

    public void OnBoomTrigger()
    {
        PacObjInfo roleInfo = GetComponent<PacObjInfo>();
        if (roleInfo != null)
        {
            // A stunned character takes no further penalty from a trigger.
            if (roleInfo.GetInfo<bool>(PacObjInfo.ISSTUN, false))
            {
                return;
            }
            
            int score = roleInfo.GetInfo(PacObjInfo.SCORE, 0);
            // The score only drops when it is above 2, but CreateBean is still called with 2
            // whenever a DeadComponent exists.
            if (score > 2)
                roleInfo.SetInfo(PacObjInfo.SCORE, score - 2);
            DeadComponent deadComponet = GetComponent<DeadComponent>();
            if (deadComponet != null)
                deadComponet.CreateBean(roleInfo, 2, true);
        }
    }
}
