/*
 * Every frame, scans a square of map cells around an eater for targets. Each living, non-god
 * target whose attack is lower than the eater's and under 100 is handled by distance. Within kill
 * range it is damaged through its DeadComponent. Just outside range, a controlled target is
 * flagged to become scared. Both attack values include a score-based bonus. A kill of a controlled
 * character plays the attack animation and extends transformation time. It also updates combo and
 * kill counters and, for heroes, sends UI messages, a sound and camera shake. UpdateKongHuang then
 * refreshes SCARED and READYEAT at most every 0.1 s.
 */
using UnityEngine;
using Pacman;

/// <summary>
/// this class do the action when the char eat the other
/// </summary>
public class EatComponent : MonoBehaviour
{
    /// <summary>
    /// Overwritten from NQJSJC before each use, so the initial 2 only holds until the first powered
    /// kill.
    /// </summary>
    public float IncreaseTime = 2f;
	/// <summary>
	/// Set by another eater's near miss. The next UpdateKongHuang check reads it and clears it.
	/// </summary>
	public bool	m_bNeedKH = false;
	
	// called before the target takes damage
	public virtual void ProcessAttack(GameObject obj) 
	{
	
	}
	
	void Update()
    {
        MapManager mapmanager = Singleton<MapManager>.GetInstance();
        PacmanState pacstate = mapmanager.m_pacmanState;

        PacObjInfo charinfo = GetComponent<PacObjInfo>();
        Position pos = charinfo.GetInfo<Position>(PacObjInfo.POSITION, new Position());

        bool dead = charinfo.GetInfo<bool>(PacObjInfo.DEAD, false);
        if (dead)
        {
            return;
        }
		
		// eat range..
		int attack = charinfo.GetInfo<int>(PacObjInfo.ATTACK, 0);
        // An object with zero attack cannot eat, so it skips the scan.
        if (attack == 0)
        {
            return;
        }

        // angry level
        int score = charinfo.GetInfo<int>(PacObjInfo.SCORE, 0);
        attack += CharManager.GetAtkPlusByScore(score);        

        // addionate for the skillangry
        float killrange = charinfo.GetInfo<float>(PacObjInfo.KILLRANGE, 0);
        killrange += CharManager.GetKillRangeByScore(score);

        // we use cube
        int count = pacstate.GetItems(pos.X - (int)(killrange * 3) / 2, pos.Y - (int)(killrange * 3) / 2, (int)(killrange * 3), (int)(killrange * 3));

        // The scan square has side killrange * 3 cells. For example, killrange 2 gives side 6,
        // starting 3 cells left of and below pos. A result of one item or fewer is not processed.
        if (count <= 1) {
            return;
        }
        Vector3 selfPos = transform.position;
        ulong[] ids = pacstate.GetIDs(count);

        for (int i = 0; i < count; i++) {
            ulong id = ids[i];

            GameObject checkobj = ObjType.GetGameObjectByID(id);
            if (checkobj == null || checkobj == gameObject) {
                continue;
            }

            PacObjInfo eateninfo = checkobj.GetComponent<PacObjInfo>();
            if (eateninfo == null || eateninfo.GetInfo<bool>(PacObjInfo.DEAD, false)) {
                continue;
            }

            // get godmode
            if (eateninfo.GetInfo<bool>(PacObjInfo.GODMODE, false)) {
                continue;
            }

            ulong eatenid = eateninfo.GetInfo<ulong>(PacObjInfo.ID, 0);
            EObjType eatenType = ObjType.GetTypeByID(eatenid);

            // only process the main user and enemy
            if ((eatenType != EObjType.eBean) && attack < 100) {
                // Non-bean targets use the score-based kill range while this attack is under 100.
                // Beans, and every target once attack reaches 100, use a fixed 0.5.
                killrange = charinfo.GetInfo<float>(PacObjInfo.KILLRANGE, 0);
                killrange += CharManager.GetKillRangeByScore(score);
            }
            else {
                killrange = 0.5f;
            }

            // A target without ATTACK defaults to int.MaxValue, so it never passes the attack >
            // eatenAttact test.
            int eatenAttact = eateninfo.GetInfo<int>(PacObjInfo.ATTACK, int.MaxValue);

            // angry level; none for a target that can never be eaten, whose value would wrap
            int scoreeat = eateninfo.GetInfo<int>(PacObjInfo.SCORE, 0);
            if (eatenAttact != int.MaxValue)
                eatenAttact += CharManager.GetAtkPlusByScore(scoreeat);

            // if the eaten is in free distance
            float dis = (checkobj.transform.position - selfPos).magnitude;
            if (dis > killrange) {
                // the eaten is close enough to be scared
                if (eatenType == EObjType.eMainControl && attack > eatenAttact && eatenAttact < 100 && dis - killrange < 1f + 0.5f * killrange) {
                    // A near miss flags a weaker controlled target within 1 + 0.5 * killrange
                    // beyond range. For example, range 2 flags targets closer than 4.
                    EatComponent eatencomp = checkobj.GetComponent<EatComponent>();
                    if (eatencomp != null) {
                        eatencomp.m_bNeedKH = true;
                    }
                }
            } else {
                
                DeadComponent deadcomp = checkobj.GetComponent<DeadComponent>();
                // Only strictly weaker targets below 100 attack are hit, and the damage is the
                // attack difference.
                if ((deadcomp != null) && attack > eatenAttact && eatenAttact < 100) {
                    // The hook runs before the target takes damage, so overrides still see the
                    // target alive.
                    ProcessAttack(checkobj);

                    // let the eaten dead
                    deadcomp.Damage(attack - eatenAttact, gameObject);

                    if (gameObject.GetComponent<EatComponent>() != null) {
                        AnimationComponent ac = gameObject.GetComponent<AnimationComponent>();

                        // Combo, kill counts and effects only follow hits on controlled
                        // characters, not on beans.
                        if (ac != null && ObjType.GetTypeByID(id) == EObjType.eMainControl) {
                            ac.Play("attack", 0.1f);

                            // buff time
                            if (attack > 100) {
                                // Transformation time is capped at 20 s. For example, 17 s plus 5
                                // becomes 20, and 12 s becomes 17.
                                AvatarGraphicComponent avatarcomp = GetComponent<AvatarGraphicComponent>();
                                IncreaseTime = charinfo.GetInfo<int>(PacObjInfo.NQJSJC, 0);
                            
                                if (avatarcomp.m_TransTime > 20f - IncreaseTime) {
                                    GetComponent<AvatarGraphicComponent>().m_TransTime = 20f;
                                }
                                else {
                                    GetComponent<AvatarGraphicComponent>().m_TransTime += IncreaseTime;
                                }   
                            }
                            
                            // record the count of distroy eatenScore
                            if (charinfo.GetInfo<float>(PacObjInfo.SPEEDPLUS,0) > 1)
                            {
                                // Kills made while SPEEDPLUS is above 1 are counted in BOOMKILL.
                                int boomkill = charinfo.GetInfo<int>(PacObjInfo.BOOMKILL, 0);
                                charinfo.SetInfo<int>(PacObjInfo.BOOMKILL, ++boomkill);
                            }
                            
                            //record the count of KILLCOMBO
                            int killcombo = charinfo.GetInfo<int>(PacObjInfo.KILLCOMBO, 0);
                            charinfo.SetInfo<int>(PacObjInfo.KILLCOMBO, ++killcombo);

                            //record the count of LEAGENDARYKILL
                            if (killcombo >= 5)
                            {
                                // Each kill at a combo of five or more counts one legendary kill.
                                int lengendarykill = charinfo.GetInfo<int>(PacObjInfo.LEGENDARYCOUNT, 0);
                                charinfo.SetInfo<int>(PacObjInfo.LEGENDARYCOUNT, ++lengendarykill);
                            }
                            
                            //record the legendary score
                            if (killcombo >= 2)
                            {
                                int scoreplus = charinfo.GetInfo<int>(PacObjInfo.SCORE, 0);
                                charinfo.SetInfo<int>(PacObjInfo.LEGENDARYSCORE, scoreplus + 2);
                            }

                            //record the maxcount of KILLCOMBO
                            int maxkill = charinfo.GetInfo<int>(PacObjInfo.MAXKILLCOMBO, 0);
                            // MAXKILLCOMBO keeps the best combo seen. The victim's own combo is
                            // reset in DeadComponent.
                            if (killcombo > maxkill)
                            {
                                charinfo.SetInfo<int>(PacObjInfo.MAXKILLCOMBO, killcombo);
                            }

                            //record the count of killcount
                            int killcount = charinfo.GetInfo<int>(PacObjInfo.KILLCOUNT, 0);
                            charinfo.SetInfo<int>(PacObjInfo.KILLCOUNT, ++killcount);

                            //UI and music and screenshake
                            if (ObjType.IsHero(charinfo.GetInfo<ulong>(PacObjInfo.ID, 0)))
                            {
                                UIMessage.SendMsg(MessageDef.KillCombo, string.Empty);
                                UIMessage.SendMsg(MessageDef.HeroKill, killcount.ToString());

                                Pro.soundConfig sound = ConfigManager.GetConfig().sound(10005);
                                Singleton<AudioManager>.GetInstance().PlayAudio(sound.name, AudioManager.s_MaxAudioTime);

                                CameraComponent.shakeCamera(0.05f);
                            }
                        }
                    }
                }
            }
        }
		
		// Reached only when none of the early returns above fired, so a dead, harmless or isolated
		// object keeps its last flag values.
		UpdateKongHuang();
    }
	
	// timer for the scared check
	float		check_interval;
	
	// update the scared and ready-to-eat state
    void UpdateKongHuang()
    {
		// Frame time builds up so the state is rechecked at most every 0.1 s.
		check_interval += Time.deltaTime;
		if (check_interval < 0.1f)
		{
			return ;
		}
        
		check_interval = 0.0f;
		
		// set scared
		PacObjInfo info = GetComponent<PacObjInfo>();
		
	    // by need
		if (m_bNeedKH)
		{
            // A near-miss flag wins for this round and skips the map query.
            info.SetInfo<bool>(PacObjInfo.SCARED, true);
			m_bNeedKH = false;
			
			return ;
		}
		
		Pacman.PacmanState pacstate = Singleton<MapManager>.GetInstance().m_pacmanState;
		
		int curatack = info.GetInfo<int>(PacObjInfo.ATTACK, 0);
        Position pos = info.GetInfo<Position>(PacObjInfo.POSITION, new Position());
		if (curatack < 100)
		{
            // Below 100 attack, the object is scared when it is not in god mode and the near-items
            // query for weights EATER to PLAY - 1 returns exactly one. It is never ready to eat.
            info.SetInfo<bool>(PacObjInfo.SCARED, false == info.GetInfo<bool>(PacObjInfo.GODMODE, false) && pacstate.GetNearItems(MapManager.EATER, (MapManager.PLAY - 1),
				pos.X, pos.Y, 2, 1) == 1);

            info.SetInfo<bool>(PacObjInfo.READYEAT, false);
		}
         else if (curatack >= 100) {
             // At 100 or more, READYEAT follows its own near-items query returning exactly one,
             // and SCARED is always cleared.
             info.SetInfo<bool>(PacObjInfo.READYEAT, pacstate.GetNearItems(MapManager.PLAY, (-1), pos.X,
                 pos.Y, 1, 1) == 1);
             info.SetInfo<bool>(PacObjInfo.SCARED, false);
         }
    }
}
