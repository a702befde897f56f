/*
 * Keeps one object's active skill events by skill id and advances them each frame. An event in
 * effect runs its trigger and end callbacks, a finished one cools down, and a cooled one is
 * removed. AddSkillEvent builds an event from the skill config and replaces any event with the
 * same id. For BOOM skills it derives speed, trigger interval and duration from the owner's score.
 * Only one pair of callbacks is stored, and every event uses it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// main control of all the skill events(buffs/dot/effect/cooldown)
/// </summary>
public class SkillComponet : MonoBehaviour
{
    // release skill event
    public delegate void OnSkillEventEnd();
    public delegate void OnSkillEventTrigger();

    // call back function (end for the effect(just suppost a single thread)  
    private OnSkillEventEnd m_SkillEventEnd;
    /// <summary>
    /// Replaced by each AddSkillEvent, so older events fire the newest callbacks.
    /// </summary>
    private OnSkillEventTrigger m_SkillEventTrigger;

    // record all the skill event
    private Dictionary<int, SkillEvent> m_SkillEvent = new Dictionary<int, SkillEvent>();

    // record all the event will be deleted
    private List<int> m_DeleteSkillEvent = new List<int>();

    public bool CheckCanUseSkill(int SkillID)
    {
        SkillEvent skillEvent = FindSkillEventByID(SkillID);

        if (skillEvent != null) {
            // A skill is blocked while cooling down or while its effect lasts. An id with no event
            // is usable.
            if (skillEvent.IsCoolDown == false || skillEvent.HaveEffect == true) {
                return false;
            }
        }
        return true;
    }
	
	//Add SkillEvent in SkillComponent
    public bool AddSkillEvent(int SkillID, OnSkillEventEnd SkillEventEnd, OnSkillEventTrigger SkillEventTrigger)
    {
        Pro.skillConfig cfg = ConfigManager.GetConfig().skill(SkillID);
        // An unknown skill id adds nothing and returns false.
        if (null == cfg) return false;

        // if have the same skill, remove it(update the skill)
        if (m_SkillEvent.ContainsKey(SkillID))	m_SkillEvent.Remove(SkillID);

        float newEffectTime = cfg.abidance;
        float newTriggerTime = cfg.trigger;
		
		//Get SpeedPlus of the experienced character
        if (cfg.skilltype == Pro.skillConfig.SKILLTYPE.BOOM) {
            PacObjInfo info = gameObject.GetComponent<PacObjInfo>();
            if (info != null) {
                float score = info.GetInfo<int>(PacObjInfo.SCORE, 0);
                // A BOOM skill needs a score above 30. Otherwise it is refused before anything is
                // replaced.
                if (score > 30) {
                    int attack = info.GetInfo<int>(PacObjInfo.ATTACK,0);
                    if (attack>100){
                        info.SetInfo<float>(PacObjInfo.SPEEDPLUS, cfg.specialchangemodel2);
                    }else{
                        info.SetInfo<float>(PacObjInfo.SPEEDPLUS, cfg.specialchangemodel);
                    }
                    //SetConfigSped
                    float SpeedPlus = info.GetInfo<float>(PacObjInfo.SPEED, 0) * info.GetInfo<float>
                        (PacObjInfo.SPEEDPLUS, 1);
                    // For example, speed 4 with SPEEDPLUS 2 triggers every 0.125 s, and a score of
                    // 50 then gives 5 * 0.125 = 0.625 s of effect, capped at abidance.
                    newTriggerTime = 1f / SpeedPlus;
					
					//Get distroy the count of kill when happy
                    info.SetInfo<float>(PacObjInfo.BOOMKILL, 0);
                    //SetTime
                    newEffectTime = score / 10f * newTriggerTime;
					
                    if (newEffectTime > cfg.abidance) {
                        newEffectTime = cfg.abidance;
                    }
                }
                else {
                    return false;
                }
            }
        }
        // The cooldown starts full but only runs down after the effect has ended.
        SkillEvent NewSkillEvent = new SkillEvent(SkillID, cfg.cooldown, newEffectTime, newTriggerTime);
        m_SkillEvent.Add(SkillID, NewSkillEvent);

        m_SkillEventEnd = SkillEventEnd;
        m_SkillEventTrigger = SkillEventTrigger;

        return true;
    }
	

    /// <summary>
    /// The callbacks stay set, but no event remains to call them.
    /// </summary>
    public void ClearAllSkillEvent()
    {
        m_SkillEvent.Clear();

        m_DeleteSkillEvent.Clear();
    }


    /// <summary>
    /// get the skill event
    /// </summary>
    public SkillEvent FindSkillEventByID(int SkillID)
    {
        SkillEvent skillEvent;
        if (m_SkillEvent.TryGetValue(SkillID, out skillEvent)) {
            return skillEvent;
        }
        return null;
    }

    void Update()
    {
        // Each frame, an event in effect only runs its effect, and cooling starts once the effect
        // is over. An event that is cooled and has no effect left is removed.
        foreach (SkillEvent skillEvent in m_SkillEvent.Values) {
            if (skillEvent.IsCoolDown == true &&
                skillEvent.HaveEffect == false) {
                m_DeleteSkillEvent.Add(skillEvent.GetSkillID);
            }
            else if (skillEvent.HaveEffect == true) {
                skillEvent.RefreshEffectTime(m_SkillEventEnd, m_SkillEventTrigger);
            }
            else if (skillEvent.IsCoolDown == false) {
                skillEvent.CoolDown();
            }
        }

        // delete the overtime events
        for (int i = 0; i < m_DeleteSkillEvent.Count; ++i) {
            m_SkillEvent.Remove(m_DeleteSkillEvent[i]);
        }
        m_DeleteSkillEvent.Clear();
    }
}
