/*
 * Times one skill use in two phases. During the effect phase, m_EffectTime counts down by frame
 * time and a trigger callback fires every m_TriggerTime seconds of game time. A cooldown phase
 * follows, counted down by CoolDown. SkillComponet picks the phase to advance each frame from
 * HaveEffect and IsCoolDown.
 */
using UnityEngine;
using Pacman;

public class SkillEvent
{
    public SkillEvent(int SkillID, float CoolDown, 
        float EffectTime, float TriggerTime)
    {
        m_SkillID = SkillID;
        m_MaxCoolDown = CoolDown;
        m_CoolDown = CoolDown;
        m_EffectTime = EffectTime;
        m_MaxEffectTime = EffectTime;
        m_StartTime = Time.time;
        m_TriggerTime = TriggerTime;
    }
	
	#region Interfaces
	
	public bool IsCoolDown
    {
        get
        {
            // Cooldown counts as finished at zero or below, so a config cooldown of 0 is ready at
            // once.
            return m_CoolDown <= 0.0f;
        }
    }

    public float SetCoolDown
    {
        set
        {
            m_CoolDown = value;
        }
    }

    public float GetCoolDownPtr
    {
        get
        {
            // Progress runs from 0 to 1. A zero maximum is reported as complete rather than
            // divided by.
            if (IsCoolDown || m_MaxCoolDown == 0.0f)
                return 1.0f;
            return (m_MaxCoolDown - m_CoolDown) / m_MaxCoolDown;
        }
    }

    public float GetEffectPrt
    {
        get
        {
            if (HaveEffect) {
                return (m_MaxEffectTime - m_EffectTime) / m_MaxEffectTime;
            }
            else {
                return 1.0f;
            }
        }
    }

    public float EffectTime
    {
        get
        {
            return m_EffectTime;
        }
    }

    public int GetSkillID
    {
        get
        {
            return m_SkillID;
        }
    }
	
	//Coordown for the skill
    public void CoolDown()
    {
        if (m_CoolDown > 0.0f) {
            m_CoolDown -= Time.deltaTime;
        }
    }
	
	//to handle effect
    public void RefreshEffectTime(SkillComponet.OnSkillEventEnd SkillEventEnd, SkillComponet.OnSkillEventTrigger SkillEventTrigger)
    {

        float CurTime = Time.time;
        if (CurTime>m_StartTime && CurTime - m_StartTime > m_TriggerTime)
        {
            // The start time moves on by one interval per fire, so at most one trigger fires per
            // frame. For example, with a 0.125 s interval, a 0.3 s frame fires once and leaves the
            // rest for later frames.
            m_StartTime += m_TriggerTime;
            if (SkillEventTrigger != null)
            {   
                SkillEventTrigger();
            }
        }

        m_EffectTime -= Time.deltaTime;
        // The end callback fires on the frame the effect drops below zero. HaveEffect then turns
        // false, so SkillComponet stops calling here.
        if (m_EffectTime < 0.0f)
        {
            if (SkillEventEnd != null)
            {
                SkillEventEnd();
            }
        }
    }

	//Whether the skill have the Effect
    public bool HaveEffect
    {
        get
        {
            return m_EffectTime > 0.0f;
        }
    }
	#endregion
	

private int m_SkillID;		

private float m_MaxCoolDown;

private float m_CoolDown;

private float m_MaxEffectTime;
private float m_EffectTime;

//Triggertime and starttime for score > 30
private float m_StartTime;
private float m_TriggerTime;
}
