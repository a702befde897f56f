/*
 * Drives the battle HUD. Awake wires the buttons and caches the rank rows and arrow positions.
 * Each enable then resets the arrows and rank texts, shows one control scheme and polls the
 * ranking every half second. In offline play, Update refreshes the countdown, the turn hint, the
 * strengthen bar with its music swap and fade, and the self-destruct cooldown each frame.
 * RecieveMsg turns game messages into combo, kill, death and kill-count displays, most of them
 * hidden again by a timed coroutine. The self-destruct callbacks move score into dropped beans,
 * and confirming quit reports time in battle before switching to the lobby.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pro;
using gamesvr;
using common;

public class BattleUILogic : UIMessage
{
    #region UI
    [SerializeField] GameObject[] m_rankObjs;
    [SerializeField] Text m_countDown;
    [SerializeField] GameObject m_mainRoleDead;
    [SerializeField] GameObject[] m_preDirection;
    [SerializeField] GameObject m_rokerRoot;
    [SerializeField] GameObject m_roker;
    [SerializeField] Image m_strengthenTime;
    [SerializeField] Text m_killCombo;
    [SerializeField] Animator m_killComboAnim;
    [SerializeField] Text killNotify;
    [SerializeField] GameObject m_anger;
    [SerializeField] GameObject[] m_killEffect;
    [SerializeField] GameObject m_strengthEffectRoot;
    [SerializeField] GameObject m_strenthenPercentImage;
    [SerializeField] GameObject m_whiteTimeImage;
    [SerializeField] GameObject m_splashScreen;
    //控制方式
    [SerializeField] GameObject m_corssControl;
    [SerializeField] GameObject m_slidingControl;
    [SerializeField] GameObject m_rokerControl;
    //返回按钮
    [SerializeField] GameObject m_returnLobby;
    //退出对话
    [SerializeField] GameObject m_quitMsgRoot;
    [SerializeField] GameObject m_confirmQuit;
    [SerializeField] GameObject m_cancelQuit;
    //击杀数
    [SerializeField] Text m_killCount;
    //自爆
    [SerializeField] GameObject m_Baozha;
    [SerializeField] Image m_imgBaozha;
    [SerializeField] Text m_Textlevel;
    [SerializeField] Text m_SkillTime;
    //attribute
    private List<Text[]> m_rankTexts = new List<Text[]>();
    /// <summary>
    /// Local positions of the eight turn arrows, captured in Awake; a hidden arrow is moved away
    /// and later restored from here.
    /// </summary>
    private Vector3[] m_defaultDirPos;
    /// <summary>
    /// The arrow shown on the previous frame, kept so ShowPreDirection can hide it before choosing
    /// a new one.
    /// </summary>
    private GameObject m_lastPreDire;
    private Vector3 m_origVec;
    //bgm
    private string m_bgm;
    private string m_strengthenBgm;
    /// <summary>
    /// Set when the strengthen state ends; while it is true, StrengthenTime calls FradeBGM every
    /// frame until the fade completes.
    /// </summary>
    private bool m_bStartFradeBGM = false;
    /// <summary>
    /// Kill sound config IDs, indexed by combo minus one; entry 0 is also used for the first-kill
    /// notice.
    /// </summary>
    private int[] m_killSounds = new int[] { 10010, 10011, 10012, 10013, 10014 };
    #endregion
    /// <summary>
    /// Unity calls Awake before the first OnEnable, so the rank rows cached there already exist
    /// when MyInit blanks them.
    /// </summary>
    private void OnEnable()
    {
        MyInit();
        SetCotroller();
    }

    /// <summary>
    /// Hides all three schemes first, so only the one matching UIManager's control type stays on; a
    /// type not listed leaves all three hidden.
    /// </summary>
    private void SetCotroller()
    {
        m_corssControl.SetActive(false);
        m_slidingControl.SetActive(false);
        m_rokerControl.SetActive(false);

        switch (Singleton<UIManager>.GetInstance().m_controlType)
        {
            case UIManager.ControlType.CT_Cross:
                m_corssControl.SetActive(true);
                break;
            case UIManager.ControlType.CT_Sliding:
                m_slidingControl.SetActive(true);
                break;
            case UIManager.ControlType.CT_Roker:
                m_rokerControl.SetActive(true);
                break;
        }
    }

    private void Awake()
    {
        Init();
        //事件回调事件
        EventTriggerListener.Get(m_confirmQuit).onClick = OnClickConfirm;
        EventTriggerListener.Get(m_cancelQuit).onClick = OnClickCancel;
        EventTriggerListener.Get(m_Baozha).onClick = OnClickBoom;

        //数据初始化
        for (int i = 0; i < m_rankObjs.Length; i++)
        {
            m_rankTexts.Add(m_rankObjs[i].GetComponentsInChildren<Text>());
        }

        int icount = 0;
        // Sized for the eight arrows that SetPreDirection indexes 0 to 7, so m_preDirection must
        // hold no more than eight entries.
        m_defaultDirPos = new Vector3[8];
        foreach (var item in m_preDirection)
        {
            m_defaultDirPos[icount] = item.transform.localPosition;
            icount++;
        }
        m_origVec = m_rokerRoot.transform.localPosition;
        var vConfig = ConfigManager.GetConfig();
        // Stores the file names of the two music tracks by config ID; StrengthenTime and FradeBGM
        // switch between them by these names.
        m_strengthenBgm = vConfig.sound(10003).file;
        m_bgm = vConfig.sound(10002).file;
    }

    private void MyInit()
    {
        // Rebuilds the character list before the first RefreshRank, which this method schedules.
        SingletonComponent<CharManager>.GetInstance().GenerateCharsList();

        Clear();

        if (m_rankTexts.Count > 0)
        {
            foreach (var item in m_rankTexts)
            {
                for (int i = 0; i < item.Length; ++i)
                {
                    item[i].text = string.Empty;
                }
            }
        }
        // Starts immediately and repeats every 0.5 seconds; OnDisable cancels it, so re-enabling
        // does not stack schedules.
        InvokeRepeating("RefreshRank", 0.0f, 0.5f);

        // Positions the white marker and the bar for whatever strengthen time the main role
        // already has.
        RefreshStrengthenTimeImage();
    }


    void Clear()
    {
        for (int i = 0; i < m_preDirection.Length; i++)
        {
            // Sets the world position, far outside the view, whereas SetPreDirection restores the
            // local position from m_defaultDirPos.
            m_preDirection[i].transform.position = new Vector3(1000, 1000, 1000);
        }
    }

    void OnDisable()
    {
        // Stops the RefreshRank polling along with any other Invoke scheduled on this component.
        CancelInvoke();
    }
    
    /// <summary>
    /// Walks the score-ordered list. The first ten entries fill rows 0 to 9, and the main role,
    /// wherever it ranks, also fills row 10 with its place. The loop stops at the first entry past
    /// the top ten once the main role has been seen. Example: with the main role fourteenth, rows 0
    /// to 9 are filled, i = 10 to 12 pass by, and i = 13 fills row 10 and breaks. If it ranks
    /// fourth, the loop breaks at i = 10.
    /// </summary>
    void RefreshRank()
    {
        List<GameObject> charlist = SingletonComponent<CharManager>.GetInstance().GetCharsScoreRank();
        bool bHideFirstAll = false;
        for (int i = 0; i < charlist.Count; i++)
        {
            var info = charlist[i].GetComponent<PacObjInfo>();
            var id = info.GetInfo<UInt64>(PacObjInfo.ID, 0);
            if (ObjType.IsHero(id))
            {
                m_rankTexts[10][0].text = (i + 1).ToString();
                // The name falls back to "2" when the info has no name.
                m_rankTexts[10][1].text = info.GetInfo<string>(PacObjInfo.NAME, "2");
                m_rankTexts[10][2].text = info.GetInfo<int>(PacObjInfo.SCORE, 0).ToString();
                bHideFirstAll = true;
            }

            if (i < 10 && info != null)
            {
                m_rankTexts[i][0].text = (i + 1).ToString();
                m_rankTexts[i][1].text = info.GetInfo<string>(PacObjInfo.NAME, "2");
                m_rankTexts[i][2].text = info.GetInfo<int>(PacObjInfo.SCORE, 0).ToString();
            }
            else if (bHideFirstAll)
            {
                break;
            }
        }
    }

    /// <summary>
    /// When online, none of these per-frame refreshes run.
    /// </summary>
    void Update()
    {
        if (GameMain.GetInstance().m_IsOnline)
        {

        }
        else
        {
            RefreshLeftTime();
            ShowPreDirection();
            StrengthenTime();
            RefreshBoomTime();
        }
    }

    void RefreshBoomTime()
    {
        // Hidden first on every frame, so the timer shows only while the skill's effect is active.
        m_SkillTime.gameObject.SetActive(false);
        var mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if (mainRole == null)
        {
            return;
        }
        var script = mainRole.GetComponent<SkillComponet>();
        if (script == null)
        {
            return;
        }
        var curSkill = script.FindSkillEventByID(1003);
        // The fill is full when the main role has no such skill event or IsCoolDown is true;
        // otherwise it follows GetCoolDownPtr.
        if (curSkill == null)
        {
            m_imgBaozha.fillAmount = 1;
        }
        else if (curSkill.IsCoolDown)
        {
            m_imgBaozha.fillAmount = 1;
        }
        else 
        {
            m_imgBaozha.fillAmount = curSkill.GetCoolDownPtr;
        }
        if (curSkill != null && curSkill.HaveEffect)
        {
            m_SkillTime.gameObject.SetActive(true);
            // Shows one decimal, so 2.36 becomes "2.4".
            m_SkillTime.text = curSkill.EffectTime.ToString("0.0");
        }
    }

    /// <summary>
    /// Formats the mode's left time as mm:ss, padding each part to two digits. For example, 125.7
    /// truncates to 125, giving "02" and "05", so "02:05"; 605 gives "10:05".
    /// </summary>
    void RefreshLeftTime()
    {
        var awardUI = Singleton<UIManager>.GetInstance().GetUI("Jiesuan_wuxiamoshi_a");
        // While that UI is showing, the countdown text keeps its last value.
        if (awardUI != null && awardUI.activeInHierarchy)
        {
            return;
        }
        int iTime = (int)SingletonComponent<GameModeManager>.GetInstance().GetLeftTime();
        string sMin, sSecond;
        sMin = (iTime / 60).ToString();
        if ((iTime / 60) < 10)
        {
            sMin = "0" + sMin;
        }
        sSecond = (iTime % 60).ToString();
        if (iTime % 60 < 10)
        {
            sSecond = "0" + sSecond;
        }
        m_countDown.text = sMin + ":" + sSecond;
    }
    
    /// <summary>
    /// While the main role's m_TransTime is positive, the bar scales to m_TransTime / 20 and the
    /// marker moves to x = 500 * m_TransTime / 20, so 10 gives scale 0.5 and x 250. The first such
    /// frame, detected by the inactive effect root, tints the map, shows the effects and swaps to
    /// the strengthen track at full volume. When the time runs out with the root still active, it
    /// starts the fade, restores the map and hides the effects.
    /// </summary>
    void StrengthenTime()
    {
        var mainRoleChar = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if (mainRoleChar != null)
        {
            var objInfo = mainRoleChar.GetComponent<PacObjInfo>();
            var graphic = mainRoleChar.GetComponent<AvatarGraphicComponent>();
            if (graphic != null && objInfo != null)
            {
                if (graphic.m_TransTime > 0.0f)
                {
                    m_strengthenTime.transform.localScale = new Vector3(graphic.m_TransTime / 20.0f, 1.0f, 1.0f);
                    // The effect root's active flag records whether the strengthen state has
                    // already been entered, so this block runs once per strengthen period.
                    if (!m_strengthEffectRoot.activeSelf)
                    {
                        Singleton<MapManager>.GetInstance().SetMapColor();
                        m_strengthEffectRoot.SetActive(true);
                        Singleton<AudioManager>.GetInstance().StopSingleAudio(m_bgm);
                        Singleton<AudioManager>.GetInstance().PlaySingleAudio(m_strengthenBgm);
                        var strengthenBgm = Singleton<AudioManager>.GetInstance().GetAudioGameObj(m_strengthenBgm);
                        if (strengthenBgm == null)
                        {
                            // Returning here skips the marker update for this frame; the root is
                            // already active, so the block does not run again.
                            return;
                        }
                        var sourceStrengthen = strengthenBgm.GetComponentInChildren<AudioSource>();
                        if (sourceStrengthen != null)
                        {
                            sourceStrengthen.volume = 1.0f;
                        }
                    }
                    m_strenthenPercentImage.transform.localPosition =
                        new Vector3(500.0f * graphic.m_TransTime / 20.0f, m_strenthenPercentImage.transform.localPosition.y, m_strenthenPercentImage.transform.localPosition.z);
                }
                else
                {
                    if (m_strengthEffectRoot.activeSelf)
                    {
                        // FradeBGM is called below in this same frame, and in every later frame
                        // until it clears the flag.
                        m_bStartFradeBGM = true;
                        // Refreshes the bar now that m_TransTime is no longer positive, which lets
                        // RefreshStrengthenTimeImage resize it.
                        RefreshStrengthenTimeImage();
                        m_strengthEffectRoot.SetActive(false);
                        Singleton<MapManager>.GetInstance().SetMapNormal();
                        m_splashScreen.SetActive(false);
                    }
                }

                if (m_bStartFradeBGM)
                {
                    FradeBGM();
                }
            }
        }
    }
    /// <summary>
    /// Volume lost per second; at 1, a full-volume track fades out in about one second.
    /// </summary>
    private float m_fradeTime = 1;
    /// <summary>
    /// Lowers the strengthen track by Time.deltaTime * m_fradeTime each frame. The check reads the
    /// volume before this frame's decrement, so the track is hidden and m_bgm resumes on the frame
    /// after the volume reaches zero. If the audio object is missing, the flag stays set and the
    /// fade is tried again next frame.
    /// </summary>
    public void FradeBGM()
    {
        var obj = Singleton<AudioManager>.GetInstance().GetAudioGameObj(m_strengthenBgm);
        if (obj == null)
        {
            return;
        }
        var sourceStrengthen = obj.GetComponentInChildren<AudioSource>();
        if (sourceStrengthen != null)
        {
            float volume = sourceStrengthen.volume - Time.deltaTime * m_fradeTime;
            if (sourceStrengthen.volume <= 0)
            {
                obj.SetActive(false);
                Singleton<AudioManager>.GetInstance().PlaySingleAudio(m_bgm);
                m_bStartFradeBGM = false;
                return;
            }
            sourceStrengthen.volume = volume;
        }
    }

    /// <summary>
    /// Hides last frame's arrow and updates the level text from the score. It then shows an arrow
    /// only when the wanted direction is a turn from the animation direction: Up with Left or Right
    /// uses 0 or 1, Down uses 2 or 3, Left with Up or Down uses 4 or 5, and Right uses 6 or 7. The
    /// same or the opposite direction, or a dead main role, leaves every arrow hidden.
    /// </summary>
    public void ShowPreDirection()
    {
        if (m_lastPreDire != null)
        {
            m_lastPreDire.transform.position = new Vector3(1000, 1000, 1000);
        }
        var mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        // No hint before the main role exists or after it is gone.
        if (mainRole == null)
        {
            return;
        }

        var info = mainRole.GetComponent<PacObjInfo>();
        if(info != null)
        {
            int score = info.GetInfo<int>(PacObjInfo.SCORE, 0);
            m_Textlevel.text = CharManager.GetLevelByScore(score).ToString();
        }

        var script = mainRole.GetComponent<ControllerMoveCompnent>();
        // The dead flag is read from the mover's PacObjInfo, the same component as info above.
        var isDead = script.GetComponent<PacObjInfo>().GetInfo<Boolean>(PacObjInfo.DEAD, false);
        if (isDead)
            return;
        // Both directions default to Down when unset, which matches the Down case but shows no
        // arrow.
        string animDir = info.GetInfo<string>(PacObjInfo.ANIMATIONRECTION, CharManager.Down);
        string wantDir = info.GetInfo<string>(PacObjInfo.WANTDIR, CharManager.Down);
        switch (animDir)
        {
            case CharManager.Up:
                
                if (wantDir.Equals(CharManager.Left))
                {
                    SetPreDirection(0);
                }
                else if (wantDir.Equals(CharManager.Right))
                {
                    SetPreDirection(1);
                }
                break;
           
            case CharManager.Down:
                
                if (wantDir.Equals(CharManager.Left))
                {
                    SetPreDirection(2);
                }
                else if (wantDir.Equals(CharManager.Right))
                {
                    SetPreDirection(3);
                }
                break;
           
            case CharManager.Left:
                
                if (wantDir.Equals(CharManager.Up))
                {
                    SetPreDirection(4);
                }
                else if (wantDir.Equals(CharManager.Down))
                {
                    SetPreDirection(5);
                }
                break;
            
            case CharManager.Right:
                
                if (wantDir.Equals(CharManager.Up))
                {
                    SetPreDirection(6);
                }
                else if (wantDir.Equals(CharManager.Down))
                {
                    SetPreDirection(7);
                }
                break;
        }

    }
    /// <summary>
    /// Restores the arrow to its Awake position and remembers it for the next frame's hide.
    /// </summary>
    private void SetPreDirection(int index)
    {
        m_preDirection[index].transform.localPosition = m_defaultDirPos[index];
        m_lastPreDire = m_preDirection[index];
    }

    /// <summary>
    /// Places the dragged object at the mouse position, converted into the roker root's local space
    /// through the UI camera; the pointer data argument is not read.
    /// </summary>
    private void OnDragRoker(GameObject go, UnityEngine.EventSystems.PointerEventData data)
    {
        Vector2 pos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rokerRoot.GetComponent<RectTransform>(), Input.mousePosition, Singleton<UIManager>.GetInstance().m_uiCamera, out pos);
        go.GetComponent<RectTransform>().localPosition = pos;
    }

    public float MoveMaxDistance = 100;
    public float ActiveMoveDistance = 0.1f;

    /// <summary>
    /// Clamps the knob to a circle of radius MoveMaxDistance and ignores moves within
    /// ActiveMoveDistance of the centre. Example: (300, 400) is 500 away, so it is scaled by 100 /
    /// 500 to (60, 80), while (0.05, 0) leaves the knob where it was.
    /// </summary>
    private void SetRokerPosition(Vector2 pos)
    {
        float distance = Vector2.Distance(pos, Vector2.zero);
        if (distance >= MoveMaxDistance)
        {
            Vector2 maxPos = Vector2.zero + (pos - Vector2.zero) * MoveMaxDistance / distance;
            m_roker.GetComponent<RectTransform>().localPosition = maxPos;
        }
        else if (Vector3.Distance(pos, Vector2.zero) > ActiveMoveDistance)
        {
            m_roker.GetComponent<RectTransform>().localPosition = pos;
        }

    }
    /// <summary>
    /// Clones the anger template under the same parent and resets its local scale to one; the
    /// caller owns the returned copy.
    /// </summary>
    public GameObject GetAngerGameObj()
    {
        var anger = Instantiate(m_anger);
        anger.transform.SetParent(m_anger.transform.parent);
        anger.transform.localScale = Vector3.one;
        return anger;
    }
    private void ClearKillEffect()
    {
        for (int i = 0; i < m_killEffect.Length; ++i)
        {
            m_killEffect[i].SetActive(false);
        }
    }

    /// <summary>
    /// Dispatches HUD messages. Only KILL_NOTIFY reads contents, expecting "killer,victim,combo";
    /// KILL_COUNT shows it as it is.
    /// </summary>
    public override void RecieveMsg(int msgID, string contents)
    {
        var mainRoleChar = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        switch (msgID)
        {
            case (int)U_MSG_ID.MAIN_ROLE_ENERGY:
                if (mainRoleChar != null)
                {
                    var objInfo = mainRoleChar.GetComponent<PacObjInfo>();
                    if (objInfo != null)
                    {
                        // A combo of 3, for example, shows "X3" and uses index 2, so
                        // m_killEffect[2] plays with m_killSounds[2].
                        int combo = objInfo.GetInfo<int>(PacObjInfo.KILLCOMBO, 0);
                        if (combo > 1)
                        {
                            if (!m_killComboAnim.gameObject.activeSelf)
                            {
                                m_killComboAnim.gameObject.SetActive(true);
                            }
           
                            m_killComboAnim.Play("lianji");
                            StartCoroutine(HideGameObjCoroutine(2.0f, m_killComboAnim.gameObject));
                            m_killCombo.text = "X" + combo.ToString();
                        }

                        // A combo of 1 or less shows no effect. Combos past the array length reuse
                        // the last effect and sound 4.
                        int index = combo - 1;
                        if (index <= 0)
                        {
                            return;
                        }
                        // m_killSounds is read with the same index, so m_killEffect must have no
                        // more entries than the five sounds.
                        if (index < m_killEffect.Length)
                        {
                            m_killEffect[index].SetActive(true);
                            StartCoroutine(HideGameObjCoroutine(2.0f, m_killEffect[index]));
                            var audio = ConfigManager.GetConfig().sound(m_killSounds[index]);
                            Singleton<AudioManager>.GetInstance().PlayAudio(audio.name, AudioManager.s_MaxAudioTime);
                        }
                        else
                        {
                            var audio = ConfigManager.GetConfig().sound(m_killSounds[4]);
                            Singleton<AudioManager>.GetInstance().PlayAudio(audio.name, AudioManager.s_MaxAudioTime);
                            m_killEffect[m_killEffect.Length - 1].SetActive(true);
                            StartCoroutine(HideGameObjCoroutine(2.0f, m_killEffect[m_killEffect.Length - 1]));
                        }
                    }
                }
                break;
            case (int)U_MSG_ID.KILL_NOTIFY:
                // The panel is shown before the field count is checked; a payload without three
                // fields returns with the panel showing and no hide scheduled.
                killNotify.transform.parent.gameObject.SetActive(true);
                string[] contentSplit = contents.Split(',');

                if (contentSplit.Length != 3)
                    return;

                string killorName = contentSplit[0];
                string bekillName = contentSplit[1];
                // int.Parse throws on a non-numeric third field.
                int comboTimes = int.Parse(contentSplit[2]);

                // The static first-kill flag takes priority over any combo count, and nothing here
                // clears it. With the flag already set, "A,B,3" gives the third-combo text for A
                // and B, and a combo of 1 or less gives the plain text.
                if (!CharManager.m_bGetFirstBlood)
                {
                    CharManager.m_bGetFirstBlood = true;
                    contents = killorName + "抢先吃到了第一口美食！";
                    var audio = ConfigManager.GetConfig().sound(m_killSounds[0]);
                    Singleton<AudioManager>.GetInstance().PlayAudio(audio.name, AudioManager.s_MaxAudioTime);
                }
                else if (comboTimes == 2)
                {
                    contents = killorName + "终结了" + bekillName + "无法阻挡";
                }
                else if (comboTimes == 3)
                {
                    contents = killorName + "终结了" + bekillName + "大快朵颐";
                }
                else if (comboTimes == 4)
                {
                    contents = killorName + "终结了" + bekillName + "主宰一切";
                }
                else if (comboTimes >= 5)
                {
                    contents = killorName + "终结了" + bekillName + "超越主宰";
                }
                else
                {
                    contents = killorName + "吞噬了" + bekillName;
                }
                // The phrase comes from the first-kill text built above, so this shows
                // m_killEffect[0] alongside the first-kill sound.
                if (contents.Contains("抢先吃到"))
                {
                    m_killEffect[0].SetActive(true);
                    StartCoroutine(HideGameObjCoroutine(2.0f, m_killEffect[0]));
                }
                
                killNotify.text = contents;
                StartCoroutine(HideGameObjCoroutine(1.5f, killNotify.transform.parent.gameObject));
                break;
            case (int)U_MSG_ID.MAIN_ROLE_DIE:
                m_mainRoleDead.SetActive(true);
                // The death banner stays for three seconds.
                StartCoroutine(HideGameObjCoroutine(3.0f, m_mainRoleDead));
                break;
            case (int)U_MSG_ID.STRENGTHEN_TIME_CHANGED:
                RefreshStrengthenTimeImage();
                break;
            case (int)U_MSG_ID.KILL_COUNT:
                m_killCount.text = contents;
                break;
            case (int)U_MSG_ID.CLICK_RETURN_LOBBY:
                // Opens the quit dialog, as if the return button had been clicked.
                OnClickReturnLobby(null);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Moves the white marker to the main role's stored trans time on the same 500 / 20 scale as
    /// StrengthenTime. It resizes the bar only while no strengthen is running, since StrengthenTime
    /// drives the bar then.
    /// </summary>
    private void RefreshStrengthenTimeImage()
    {
        var mainRoleChar = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if (mainRoleChar != null)
        {
            var objInfo = mainRoleChar.GetComponent<PacObjInfo>();
            var graphic = mainRoleChar.GetComponent<AvatarGraphicComponent>();
            if (objInfo != null)
            {
                float transTime = AvatarGraphicComponent.GetTransTime(objInfo);
                m_whiteTimeImage.transform.localPosition = new Vector3(500.0f * transTime / 20.0f, 1.0f, 1.0f);
                if (graphic != null && graphic.m_TransTime <= 0.0f)
                {
                    m_strengthenTime.transform.localScale = new Vector3(transTime / 20.0f, 1.0f, 1.0f);
                }
            }
        }
    }

    /// <summary>
    /// Shared timed hide; each call starts an independent coroutine on this component.
    /// </summary>
    private IEnumerator HideGameObjCoroutine(float time, GameObject go)
    {
        yield return new WaitForSeconds(time);
        go.SetActive(false);
    }

    /// <summary>
    /// Requires a main role that is active in the hierarchy and has a SkillComponet that allows
    /// skill 1003. If AddSkillEvent then refuses, a tips prefab is loaded and filled in by
    /// OnClickBoomTips.
    /// </summary>
    private void OnClickBoom(GameObject go)
    {
        var mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if (mainRole == null)
        {
            return;
        }
        if (!mainRole.activeInHierarchy)
        {
            return;
        }
        var script = mainRole.GetComponent<SkillComponet>();
        if (script == null)
        {
            return;
        }
        if (!script.CheckCanUseSkill(1003))
        {
            return;
        }

        if (!script.AddSkillEvent(1003, OnBoomEnd, OnBoomTrigger))
        {
            Singleton<UIManager>.GetInstance().LoadUI("UI/prefab/Tips.prefab", 4, OnClickBoomTips);
        }
    }

    /// <summary>
    /// Callback for the loaded tips prefab; a missing object anywhere on the Image/Text path leaves
    /// the prefab untouched.
    /// </summary>
    private void OnClickBoomTips(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        var tf = go.transform.FindChild("Image/Text");
        if (tf == null)
        {
            return;
        }
        var tipText = tf.GetComponent<Text>();
        if (tipText == null)
        {
            return;
        }
        tipText.text = "分数过低，无法释放技能";
    }

    private void OnClickReturnLobby(GameObject go)
    {
        m_quitMsgRoot.SetActive(true);
    }

    /// <summary>
    /// The statistic request is sent before the state changes to the lobby.
    /// </summary>
    private void OnClickConfirm(GameObject go)
    {
        SendServerMsg();
        PacManUtil.Lua_ChangeToState((int)EGameState.eLobbyState);
    }

    /// <summary>
    /// Registers SendMsg for the reply. Then, only when a main role exists, it reports milliseconds
    /// since the mode's start: realtime 125.5 with m_StartTime 5.5 gives 120000.
    /// </summary>
    private void SendServerMsg()
    {
        Singleton<MsgMgr>.GetInstance().RegMsgCall((int)CS_CMD_ID.CLIENT_STATISTIC_REQUEST, SendMsg);
        var mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if(mainRole != null)
        {
            CliStatisticForClientReq req = new CliStatisticForClientReq();
            req.stype = STATISTIC_TYPE.ST_LEAVE_BATTLE;
            PacObjInfo info = mainRole.GetComponent<PacObjInfo>();
            req.value = (uint)((Time.realtimeSinceStartup - SingletonComponent<GameModeManager>.GetInstance().m_StartTime) * 1000);
            Singleton<SocketMgr>.GetInstance().Request<CliStatisticForClientReq>("GateServer", req, (ushort)CS_CMD_ID.CLIENT_STATISTIC_REQUEST, SingletonComponent<GameModeManager>.GetInstance().m_iUserID);
        }
    }

    /// <summary>
    /// Reply handler for the statistic request; it only logs.
    /// </summary>
    private void SendMsg(int command, uint nErrCode, MemoryStream buf)
    {
        print("SendMsg");
    }

    private void OnClickCancel(GameObject go)
    {
        m_quitMsgRoot.SetActive(false);
    }

    /// <summary>
    /// Called when skill 1003 ends. It resets SPEEDPLUS to 1 and, unless BOOMKILL is nonzero, keeps
    /// 80 percent of the score, drops 20 percent as a bean, stuns the role and shakes the camera.
    /// Truncation can lose a point: a score of 7 keeps 5 and drops a bean of 1.
    /// </summary>
    private void OnBoomEnd()
    {
        var mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if (mainRole == null)
        {
            return;
        }
        PacObjInfo info = mainRole.GetComponent<PacObjInfo>();
        if (info != null)
        {
            info.SetInfo<int>(PacObjInfo.SPEEDPLUS, 1);
            if (info.GetInfo<int>(PacObjInfo.BOOMKILL, 0) == 0)
            {
                int score = info.GetInfo<int>(PacObjInfo.SCORE, 0);
                info.SetInfo<int>(PacObjInfo.SCORE, (int)(score * 0.8f));
                DeadComponent deadComponent = mainRole.GetComponent<DeadComponent>();
                if (deadComponent != null)
                {
                    deadComponent.CreateBean(info, (int)(score * 0.2f), false);
                    deadComponent.StartStun();
                }

                CameraComponent.shakeCamera(0.02f);
            }
        }
    }

    /// <summary>
    /// Called on the skill's trigger while the main role is moving. It takes 2 from the score only
    /// when the score is above 2, but drops a bean worth 2 either way, so a score of 2 stays 2.
    /// </summary>
    private void OnBoomTrigger()
    {
        var mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if (mainRole == null)
        {
            return;
        }
        PacObjInfo info = mainRole.GetComponent<PacObjInfo>();
        if (info != null)
        {
            ControllerMoveCompnent moveComponent = mainRole.GetComponent<ControllerMoveCompnent>();
            if (moveComponent != null && !moveComponent.m_bIsIdle)
            {
                int score = info.GetInfo<int>(PacObjInfo.SCORE, 0);
                if (score > 2)
                {
                    info.SetInfo<int>(PacObjInfo.SCORE, score - 2);
                }

                DeadComponent deadComponent = mainRole.GetComponent<DeadComponent>();
                if (deadComponent != null)
                {
                    deadComponent.CreateBean(info, 2, true);
                }
            }
        }
    }
}
