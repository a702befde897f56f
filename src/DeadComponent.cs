/*
 * Applies damage to a character or bean and handles what follows its death. All per-object state
 * is read from and written to the PacObjInfo key store on the same object. Damage sets DEAD before
 * it calls ProcessDead, so later hits on a dead object do nothing. ProcessDead removes the object
 * from the map state. For a controlled character it then drops beans from the score, starts the
 * revive and moves score and anger between eater and victim. CreateBean turns a score into bean
 * counts from config and places them on free cells near the body. Update also runs a short stun
 * that the main role can shorten by steering around the compass.
 */
using UnityEngine;
using System.Collections.Generic;
using Pacman;

/// <summary>
/// this class do the action when the char is attacked
/// </summary>
public class DeadComponent : MonoBehaviour
{
    public float m_ReLiveTime;

    /// <summary>
    /// Time.time when the stun began. Zero means not stunned, which both Update and IsInStun test.
    /// </summary>
    private float m_StunStartTime = 0f;
    /// <summary>
    /// Stun length in seconds. StartStun sets it to 0.5, and each completed turn of input lowers it
    /// by 0.3.
    /// </summary>
    private float m_StunTime = 0f;
    /// <summary>
    /// The direction the main role must want next to advance the clockwise escape sequence.
    /// </summary>
    private string m_StunCtrlDir;

    /// <summary>
    /// call by the bean or char, such as bean/magic can damage the char
    /// </summary>
    /// <param name="value">amount of damage</param>
    /// <param name="eater"></param>
    public void Damage(int value, GameObject eater)
    {
        // get info 
        PacObjInfo info = GetComponent<PacObjInfo>();
        // A dead object ignores further hits, so its death is not processed twice.
        bool isdead = info.GetInfo<bool>(PacObjInfo.DEAD, false);

        if (isdead) {
            return;
        }

        // Example: HP 10 hit for 15 becomes -5. That value is stored, DEAD is set and ProcessDead
        // runs with the eater.
        int hp = info.GetInfo<int>(PacObjInfo.HP, 0);
        hp -= value;

        info.SetInfo<int>(PacObjInfo.HP, hp);
        if (hp <= 0) {
            info.SetInfo<bool>(PacObjInfo.DEAD, true);
            ProcessDead(eater);
        }
    }

    /// <summary>
    /// called by each type of objects to override the proccess when it is dead
    /// </summary>
    public virtual void ProcessDead(GameObject eater)
    {
        PacObjInfo deadinfo = GetComponent<PacObjInfo>();
        if (null == deadinfo) {
            return;
        }

        // stop all scored
        if (SingletonComponent<GameModeManager>.GetInstance().HeroDeadStopGame(deadinfo.GetInfo<ulong>(PacObjInfo.ID, 0))) {
            // When the game mode reports that this death stops the game, nothing else is done. The
            // body is not even removed from the map state.
            return;
        }

        // get 
        PacObjInfo eaterinfo = null;
        // eater may be null or an already destroyed object. Unity's bool conversion rejects both,
        // which leaves eaterinfo null.
        if (eater) {
            eaterinfo = eater.GetComponent<PacObjInfo>();
        }

        // disapper the body
        ulong id = deadinfo.GetInfo<ulong>(PacObjInfo.ID, 0);
        // Removing the ID from the map state takes the body out of later area queries, such as the
        // eat scan.
        Singleton<MapManager>.GetInstance().m_pacmanState.DeleteItem(id);

        // hero is dead
        EObjType type = ObjType.GetTypeByID(id);
        if (EObjType.eMainControl == type) {
            // store and disapper all bean
            GameObject bigBlock = SingletonComponent<CharManager>.GetInstance().CreateBlock(9999, "Block");
            if (null != bigBlock) {
                bigBlock.transform.position = Singleton<MapManager>.GetInstance().PositionToVector(
                    deadinfo.GetInfo<Position>(PacObjInfo.POSITION, new Position()));
                BlockComponent comp = bigBlock.GetComponent<BlockComponent>();
                if (comp != null) {
                    comp.SetBlock();
                }
            }

            // With no eater the drop rate stays 1, so beans worth the full score are dropped. With
            // an eater its JSBD value is used instead, which is 0 when that key is unset.
            float bfrate = 1f;
            if (null != eaterinfo) {
                bfrate = eaterinfo.GetInfo<float>(PacObjInfo.JSBD, 0f);
            }

            CharDead(deadinfo, bfrate);

            // Heroes get camera shake, a UI message and a sound. Other controlled characters clear
            // their AI instead.
            if (ObjType.IsHero(id)) {

                CameraComponent.shakeCamera(0.05f);

                UIMessage.SendMsg(MessageDef.HeroDead, string.Empty);
                
                Pro.soundConfig sound = ConfigManager.GetConfig().sound(10006);
                Singleton<AudioManager>.GetInstance().PlayAudio(sound.name, AudioManager.s_MaxAudioTime);
            }
            else {
                AIComponent objAI = GetComponent<AIComponent>();
                objAI.Cleanup();
            }

            // show effect
            Singleton<EffectManager>.GetInstance().PlayEffectInEffectRoot(10004, transform, true);

            // launch a relive timer
            SingletonComponent<CharManager>.GetInstance().ReLifeID(deadinfo.GetInfo<ulong>(PacObjInfo.ID, 0));

            // Pending skill events are dropped so none keep ticking while the character is dead.
            SkillComponet skillComp = GetComponent<SkillComponet>();
            if (skillComp != null) {
                skillComp.ClearAllSkillEvent();
            }
            
        }
        else if (EObjType.eBean == type) {
            // remove the bean
            Singleton<BeanManager>.GetInstance().RemoveBean(gameObject);
        }

        // Scoring runs only when a distinct eater exists. A self-inflicted death gives no score.
        if (null != eaterinfo && eaterinfo != deadinfo) {
            int eaterscore = eaterinfo.GetInfo<int>(PacObjInfo.SCORE, 0);
            int addscore = 0;
            float eaterrate = 0f;
            // A killed character passes its whole score, scaled by the eater's JSHQ rate, to the
            // eater.
            if (type == EObjType.eMainControl) {
                addscore = deadinfo.GetInfo<int>(PacObjInfo.SCORE, 0);
                eaterrate = eaterinfo.GetInfo<float>(PacObjInfo.JSHQ, 0f);
            }
            else if (type == EObjType.eBean) {
                // An eaten bean gives its EATEDSCORE, scaled by the eater's CDFSJC rate.
                addscore = deadinfo.GetInfo<int>(PacObjInfo.EATEDSCORE, 0);
                eaterrate = eaterinfo.GetInfo<float>(PacObjInfo.CDFSJC, 0f);

                // whether is hero
                if (ObjType.IsHero(eaterinfo.GetInfo<ulong>(PacObjInfo.ID, 0))) {
                    Pro.widgetConfig widgetcfg = ConfigManager.GetConfig().widget(deadinfo.GetInfo<int>(PacObjInfo.TID, 0));
                    if (widgetcfg != null) {
                        float herorank = SingletonComponent<CharManager>.GetInstance().GetHerosRank();
                        // Energy gain is 2% of the hero rank times the widget's energy. For
                        // example, rank 5 and energy 10 give 0.02 * 5 * 10 = 1, which is added to
                        // EATNQPLUS.
                        float energyrate = 2f / 100f * herorank;
                        energyrate *= widgetcfg.energy;
                        eaterinfo.SetInfo<float>(PacObjInfo.EATNQPLUS, energyrate + eaterinfo.GetInfo<float>(PacObjInfo.EATNQPLUS, 0));

                        UIMessage.SendMsg(MessageDef.ChangeTransTime, string.Empty);
                    }

                    // Hero eaters also add a growth factor from their current score to the rate.
                    eaterrate = eaterrate + CharManager.GetGrowFactorByScore(eaterscore);  
                }          
            }
            // The product is truncated. For example, rate 1.5 on 7 points adds 10, not 10.5.
            addscore = (int)(eaterrate * addscore);

            // The gain goes into both the current SCORE and the running SCORETOTAL.
            eaterinfo.SetInfo<int>(PacObjInfo.SCORE, eaterscore + addscore);

            int scoretotal = eaterinfo.GetInfo<int>(PacObjInfo.SCORETOTAL, 0);
            eaterinfo.SetInfo<int>(PacObjInfo.SCORETOTAL, scoretotal + addscore);

            if (type == EObjType.eMainControl) {
                string eatername = eaterinfo.GetInfo<string>(PacObjInfo.NAME, null);
                string deadname = deadinfo.GetInfo<string>(PacObjInfo.NAME, null);
                int killcombo = deadinfo.GetInfo<int>(PacObjInfo.KILLCOMBO, 0);

                // The kill notice is sent as "eatername,deadname,combo" using the victim's combo
                // before it is reset below.
                string killmsg = eatername + "," + deadname + "," + killcombo.ToString();

                UIMessage.SendMsg(MessageDef.KillNotify, killmsg);

                deadinfo.SetInfo<int>(PacObjInfo.KILLCOMBO, 0);

                // update info
                int deadcount = deadinfo.GetInfo<int>(PacObjInfo.DEADCOUNT, 0);
                deadcount++;
                deadinfo.SetInfo(PacObjInfo.DEADCOUNT, deadcount);

                // angry
                float anger = deadinfo.GetInfo<int>(PacObjInfo.DEADNQ, 0) * deadinfo.GetInfo<float>("deadangerrate", 1);
                // Anger gained on death is DEADNQ times the "deadangerrate" entry (default 1). It
                // is added onto DEADNQPLUS.
                deadinfo.SetInfo<float>(PacObjInfo.DEADNQPLUS, deadinfo.GetInfo<float>(PacObjInfo.DEADNQPLUS, 0) + anger);

                if (ObjType.IsHero(id)) {
                    UIMessage.SendMsg(MessageDef.ChangeTransTime, string.Empty);
                }
            }

            // avatar transform
            int skillid = deadinfo.GetInfo<int>(PacObjInfo.SKILLID, 0);
            // A victim carrying a skill id makes the eater switch avatar, chosen by that skill's
            // type.
            if (0 != skillid) {
                AvatarGraphicComponent comp = eaterinfo.GetComponent<AvatarGraphicComponent>();
                if (null == comp) {
                    // This early return also skips the hero ChangeTransTime message at the end of
                    // the method.
                    return;
                }

                Pro.skillConfig cfg = ConfigManager.GetConfig().skill(skillid);
                if (cfg.skilltype == Pro.skillConfig.SKILLTYPE.SPECIALCHANGE2) {
                    comp.TransGo((int)cfg.specialchangemodel, 0);
                }
                else if (cfg.skilltype == Pro.skillConfig.SKILLTYPE.COMMONCHANGE1) {
                    // COMMONCHANGE1 switches the eater back to the model id stored in its TRANSID.
                    int orgid_ = eaterinfo.GetInfo<int>(PacObjInfo.TRANSID, 0);

                    comp.TransGo(orgid_, 0);
                }
            }
        }

        // Any hero eater gets this message, including one that ate a bean. A kill of a hero may
        // already have sent one above.
        if (null != eaterinfo && ObjType.IsHero(eaterinfo.GetInfo<ulong>(PacObjInfo.ID, 0))) {
            UIMessage.SendMsg(MessageDef.ChangeTransTime, string.Empty);
        }
    }

    /// <summary>
    /// Cuts a dead character's score by its BDBH share and drops beans valued from the score before
    /// the cut. For example, score 100, BDBH 0.3 and bfrate 0.5 leave a score of 70 and drop beans
    /// for 50.
    /// </summary>
    void CharDead(PacObjInfo info, float bfrate)
    {
        // reduce score
        int score = info.GetInfo<int>(PacObjInfo.SCORE, 0);
        float wrate = info.GetInfo<float>(PacObjInfo.BDBH, 0);

        // when dead, reduce score
        int nscore = (int)(score * (1 - wrate));
        info.SetInfo<int>(PacObjInfo.SCORE, nscore);

        CreateBean(info, (int)(bfrate * score), false);
    }

    /// <summary>
    /// With bBoom, beans appear directly on their cells around a center shifted by the facing
    /// direction. Otherwise they fly from this object's world position to their cells.
    /// </summary>
    public void CreateBean(PacObjInfo info, int Score, bool bBoom)
    {
        // get the center position
        Position poscenter = info.GetInfo<Position>(PacObjInfo.POSITION, new Position());
        if (bBoom) {
            string dir = info.GetInfo<string>(PacObjInfo.ANIMATIONRECTION, null);
            // A null or unmatched direction leaves the center on the body's own cell.
            switch(dir)
            {
            case CharManager.Up:
                poscenter+=new Position(0, 1);
                break;
            case CharManager.Down:
                poscenter+=new Position(0,-1);
                break;
            case CharManager.Left:
                poscenter+=new Position(1,0);
                break;
            case CharManager.Right:
                poscenter+=new Position(-1,0);
                break;
            }
        }

        // get config by score 
        Pro.boomscoreConfig scorecfg = SingletonComponent<CharManager>.GetInstance().GetScoreData(Score);

        // get map manager
        Pacman.PacmanState pacstate = Singleton<MapManager>.GetInstance().m_pacmanState;

        // get all the need bean
        Dictionary<int, int> releases_beanid = new Dictionary<int, int>();
        int releases_count = 0;
        // The config holds up to three fixed bean kinds, and an id of 0 marks an unused slot.
        if (scorecfg.createwidgetid1 != 0) {
            releases_beanid[scorecfg.createwidgetid1] = scorecfg.createwidgetcount1;
            releases_count += scorecfg.createwidgetcount1;
        }
        if (scorecfg.createwidgetid2 != 0) {
            releases_beanid[scorecfg.createwidgetid2] = scorecfg.createwidgetcount2;
            releases_count += scorecfg.createwidgetcount2;
        }
        if (scorecfg.createwidgetid3 != 0) {
            releases_beanid[scorecfg.createwidgetid3] = scorecfg.createwidgetcount3;
            releases_count += scorecfg.createwidgetcount3;
        }

        // cal the left score
        int leftscore = (Score - scorecfg.minscore) / scorecfg.remainderwidgetvalue;
        // Score above the tier's minimum is paid out in remainder beans. For example, score 57,
        // minscore 20 and remainderwidgetvalue 10 give 3.
        if (leftscore > 0) {
            releases_beanid[scorecfg.remainderwidgetid] = leftscore;
        }
        releases_count += leftscore;

        // if we have only a little bean, just release them all
        Position[] releases_pos = new Position[releases_count];

        MapManager mapmanager = Singleton<MapManager>.GetInstance();

        // Asks the map state for up to releases_count cells near the center, with weights up to
        // BIGBEAN - 1 and 8 as the search extent. findcount is how many were found, and
        // GetPositions reads them back.
        int findcount = mapmanager.m_pacmanState.GetNearPositions(int.MinValue + 1, (MapManager.BIGBEAN - 1), poscenter.X,
            poscenter.Y, 8, releases_count);

        Position[] alreadypos = mapmanager.m_pacmanState.GetPositions(findcount);

        List<Position> allpos = new List<Position>(alreadypos);

        // intialize all the vector
        int index = 0;
        // Beans take the found cells one each, in dictionary order. index walks alreadypos from
        // the nearest cell.
        foreach (KeyValuePair<int, int> kvp in releases_beanid) {
            for (int i = 0; i < kvp.Value; ++i) {
                // Fewer free cells were found than beans to release: the rest are not dropped.
                if (index >= findcount) {
                    return;
                }
                // IMPORTANT !!, find the nearest and reuse it
                Position checkpos = alreadypos[index];
                // Small beans already on the target cell are removed from both the map state and
                // the scene, so the new bean replaces them.
                int itemscount = mapmanager.m_pacmanState.GetItems(checkpos.X, checkpos.Y, 1,
                    1);


                ulong[] ids = mapmanager.m_pacmanState.GetIDs(itemscount);
                for (int k = 0; k < itemscount; ++k) {
                    ulong itemid = ids[k];
                    if (mapmanager.m_pacmanState.GetItemInfo(itemid).Weight == MapManager.SMALLBEAN) {
                        mapmanager.m_pacmanState.DeleteItem(itemid);
                        GameObject beanobj = ObjType.GetGameObjectByID(itemid);
                        if (beanobj != null) {
                            Singleton<BeanManager>.GetInstance().RemoveBean(beanobj);
                        }
                    }
                }

                index++;

                // Boom drops appear in place. Normal drops are spawned as moving beans that travel
                // from the body.
                if (bBoom) {
                    Singleton<BeanManager>.GetInstance().CreateBean(kvp.Key, checkpos);
                }
                else {
                    Singleton<BeanManager>.GetInstance().CreateMoveBean(kvp.Key, transform.position, checkpos);
                }
            }
        }
    }

    /// <summary>
    /// While stunned, the stun ends after m_StunTime seconds and Update clears ISSTUN and the stun
    /// effect. For the main role, wanting the expected direction advances the sequence Up, Right,
    /// Down, Left. Finishing on Left cuts the stun by 0.3 and starts again at Up. For example, one
    /// full turn cuts a 0.5 s stun to 0.2 s.
    /// </summary>
    void Update()
    {
        if (m_StunStartTime > 0f) {
            PacObjInfo info = GetComponent<PacObjInfo>();
            if (info != null) {
                // Elapsed time is compared each frame, so a shortened m_StunTime takes effect on
                // the next frame.
                if (Time.time - m_StunStartTime > m_StunTime) {
                    m_StunStartTime = 0f;
                    info.SetInfo<bool>(PacObjInfo.ISSTUN, false);
                    Singleton<EffectManager>.GetInstance().DeleteEffectByID(9999, gameObject);
                }
                else {
                    if (gameObject == SingletonComponent<CharManager>.GetInstance().m_mainRole) {
                        if (info.GetInfo<string>(PacObjInfo.WANTDIR, null) == m_StunCtrlDir) {
                            switch (m_StunCtrlDir)
                            {
                                case CharManager.Up:
                                    {
                                        m_StunCtrlDir = CharManager.Right;
                                        break;
                                    }
                                case CharManager.Right:
                                    {
                                        m_StunCtrlDir = CharManager.Down;
                                        break;
                                    }
                                case CharManager.Down:
                                    {
                                        m_StunCtrlDir = CharManager.Left;
                                        break;
                                    }
                                case CharManager.Left:
                                    {
                                        m_StunCtrlDir = CharManager.Up;
                                        ReduceStunTime();
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Calling this again restarts the timer and resets the sequence. The flag and effect are set
    /// only when a PacObjInfo is present.
    /// </summary>
    public void StartStun()
    {
        m_StunStartTime = Time.time;
        m_StunTime = 0.5f;
        m_StunCtrlDir = CharManager.Up;

        PacObjInfo info = GetComponent<PacObjInfo>();
        if (null == info) {
            return;
        }
        info.SetInfo<bool>(PacObjInfo.ISSTUN, true);

        Singleton<EffectManager>.GetInstance().PlayEffect(9999, gameObject, false);
    }

    public void ReduceStunTime()
    {
        // The stun time may drop to zero or below, and Update then ends the stun on its next
        // check.
        m_StunTime -= 0.3f;
        Debug.Log("ReduceStunTime");
    }

    public bool IsInStun()
    {
        return m_StunStartTime > 0f;
    }
}
