/*
 * Runs one round of a match and its results screen. StartGameMode reads the mode config for
 * m_GameModeTID, sets the time limit and start time, enables the component so Update runs, and
 * sends a control-type statistic. While enabled, Update periodically syncs the main role's score
 * and elapsed time to the server, and in the timed mode it ends the round once the limit passes.
 * StopGameMode freezes play, builds per-player results in m_dicRewordInfo through Reword, and
 * submits the main role's result. The reply handler SendMsg stores the coin award and loads one of
 * two result screens, whose callbacks read m_dicRewordInfo and m_GetCoin, so Reword must have run
 * first.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Pro;
using Configs;
using UnityEngine.UI;
using ProtoBuf;
using gamesvr;
using common;

/// <summary>
/// Setting enabled gates Update: StartGameMode sets it to true, and StopGameMode and OutGameMode
/// set it to false.
/// </summary>
public class GameModeManager : SingletonComponent<GameModeManager>
{
    /// <summary>
    /// Per-player result built at round end and keyed by player ID in m_dicRewordInfo; the medal
    /// fields are flags of 1 for the player who earned them.
    /// </summary>
    public class RewordInfo
    {
        public UInt64 ID;
        public string PlayerName;
        public gamemodeConfig.MODETPYE GameType;
        public int FinalScore;
        public int TotalScore;
        public int FinalRank;
        public int KillPersonNum;
        public int SurvivalTime;
        public int HigestLianSha;
        public int Legendary;
        /// <summary>
        /// Reword sets only Dominate. SetOtherInfo sets BestDiners, Monster, Gourmand and Delicacy.
        /// SendServerMsg sends these five flags as medal1 to medal5, in field order.
        /// </summary>
        public int BestDiners;
        public int Dominate;
        public int Monster;
        public int Gourmand;
        public int Delicacy;
    }

    /// <summary>
    /// The default 1001 and 10000 values stay in place until other code assigns these public
    /// fields.
    /// </summary>
    public int m_iAIId = 1;
    public int m_iMapId = 1001;
    public int m_iSkinId = 1001;
    /// <summary>
    /// Sent as the user ID with the statistic and battle-result requests, and put at the start of
    /// the share Uid.
    /// </summary>
    public UInt64 m_iUserID = 10000;
    /// <summary>
    /// GetPlayerIcon looks this up among the head icon configs.
    /// </summary>
    public int m_iIconID = 51001;
    /// <summary>
    /// Percent-encoded by UrlEncode into the share Uid.
    /// </summary>
    public string m_HeroName = string.Empty;
    /// <summary>
    /// Filled from the server's award_coins in SendMsg. A value of 0 makes LimitWindowFunc show the
    /// no-coin badge.
    /// </summary>
    protected int m_GetCoin = 0;
    private gamemodeConfig.MODETPYE m_GameType;
    /// <summary>
    /// The base for elapsed-time sync, the timed-mode end check, GetLeftTime and each player's
    /// SurvivalTime.
    /// </summary>
    public float m_StartTime;
    /// <summary>
    /// Seconds allowed in the round. Mode types other than the two handled in StartGameMode keep
    /// the previous value, which is initially 100.
    /// </summary>
    protected float m_FixedTime = 100.0f;
    /// <summary>
    /// A config ID used for the gamemode lookup and mapped to a battle mode in SendServerMsg (1, 2
    /// or 3).
    /// </summary>
    public int m_GameModeTID = 1;
    /// <summary>
    /// Measured in UtilityFun.GetTime units. Starting at 0 lets the first sync go out as soon as a
    /// user ID is known.
    /// </summary>
    public int lastSendTime = 0;
    /// <summary>
    /// Loaded once by ShareGetCoinFunc, then only shown and hidden.
    /// </summary>
    protected GameObject m_ShareUI = null;
	private Dictionary<UInt64, RewordInfo> m_dicRewordInfo = new Dictionary<UInt64, RewordInfo>();
	
    /// <summary>
    /// m_GameType is set before enabled, so the first Update already sees the new mode.
    /// </summary>
    public void StartGameMode()
    {
        //读取游戏时间
        gamemodeConfig gameMode = ConfigManager.GetConfig().gamemode(m_GameModeTID);
        m_GameType = gameMode.modetpye;
        if (m_GameType == gamemodeConfig.MODETPYE.TIMEDMODE1)
        {
            m_FixedTime = gameMode.time;
        }
        else if (m_GameType == gamemodeConfig.MODETPYE.TIMELIMITMODE2)
        {
            // The limit mode has no clock end. Its round ends through HeroDeadStopGame, and Update
            // only checks the timer in TIMEDMODE1.
            m_FixedTime = float.MaxValue;
        }
        // realtimeSinceStartup is not scaled by Time.timeScale, so pausing through timeScale does
        // not stop the round clock.
        m_StartTime = Time.realtimeSinceStartup;
        enabled = true;
        SendRemoteMsg();
    }

    private void SendRemoteMsg()
    {
        // The handler is registered before the request goes out, so the reply is routed to
        // GetRemoteMsg.
        Singleton<MsgMgr>.GetInstance().RegMsgCall((int)CS_CMD_ID.CLIENT_STATISTIC_REQUEST, GetRemoteMsg);
        CliStatisticForClientReq req = new CliStatisticForClientReq();
        req.stype = STATISTIC_TYPE.ST_STICK_TYPE;
        req.value = (uint)Singleton<UIManager>.GetInstance().m_controlType;
        Singleton<SocketMgr>.GetInstance().Request<CliStatisticForClientReq>("GateServer", req, (ushort)CS_CMD_ID.CLIENT_STATISTIC_REQUEST, m_iUserID);
    }

    /// <summary>
    /// Only logs. The reply's error code and body are not read.
    /// </summary>
    private void GetRemoteMsg(int command, uint nErrCode, MemoryStream buf)
    {
        Debug.Log("GetRemoteMsg");
    }

    /// <summary>
    /// The order matters: Reword must fill m_dicRewordInfo before SendServerMsg looks up the main
    /// role's entry in it.
    /// </summary>
    public void StopGameMode()
    {
        Singleton<StateManager>.GetInstance().GetCurState().m_bUpdate = false;
        GameObject beanRoot = ObjType.GetRootByTypeID(EObjType.eBean);
        beanRoot.SetActive(false);
        GameObject effectRoot = ObjType.GetRootByTypeID(EObjType.eEffect);
        effectRoot.SetActive(false);
        GameObject playerRoot = ObjType.GetRootByTypeID(EObjType.ePlayer);
        playerRoot.SetActive(false);
        // Without this, Update in the timed mode would call StopGameMode again on every frame
        // after the limit.
        enabled = false;
        Reword();
        SendServerMsg();
    }

    /// <summary>
    /// Unlike StopGameMode, this leaves objects visible and builds or sends no results.
    /// </summary>
    public void OutGameMode()
    { 
        enabled = false;
    }

    // Update is called once per frame
    public void Update()
    {
        // A sync is sent only when more than 10000 GetTime units have passed since the last one
        // and HeartController has a nonzero user ID.
        if ((UtilityFun.GetTime() - lastSendTime > 10000) && (SingletonComponent<HeartController>.GetInstance().userId != 0))
        {
            GameObject mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
            if (mainRole != null)
            {
                PacObjInfo objInfo = mainRole.GetComponent<PacObjInfo>();
                if (objInfo != null)
                {
                    CliBattleInfoSynchrReq req = new CliBattleInfoSynchrReq();
                    // Whole seconds since the start, truncated; for example, 42.9 seconds is sent
                    // as 42.
                    req.game_tm = (int)(Time.realtimeSinceStartup - m_StartTime);
                    req.score = objInfo.GetInfo<int>(PacObjInfo.SCORE, 0);
                    Singleton<SocketMgr>.GetInstance().Request<CliBattleInfoSynchrReq>("GateServer", req, (ushort)gamesvr_message_cmd.cli_battle_info_synchr_cmd, SingletonComponent<HeartController>.GetInstance().userId);
                    // This is updated only after a send. If the main role or its PacObjInfo is
                    // missing, the check passes again on the next frame.
                    lastSendTime = UtilityFun.GetTime();
                }
            }
        }

        // Example: with a limit of 180 and a start at 20.0, the round stops on the first frame
        // where realtime exceeds 200.0.
        if (m_GameType == gamemodeConfig.MODETPYE.TIMEDMODE1)
        {
            float time = Time.realtimeSinceStartup - m_StartTime;
            if (time > m_FixedTime)
            {
                StopGameMode();
            }
        }
    }

    /// <summary>
    /// In the timed mode this counts down; with a limit of 180, a start at 20 and a current time of
    /// 50, it returns 150. In the limit mode it counts up and returns the elapsed 30. Any other
    /// mode returns 0.
    /// </summary>
    public float GetLeftTime()
    {
        float leftTime = 0;
        if (m_GameType == gamemodeConfig.MODETPYE.TIMEDMODE1)
        {
            leftTime = m_FixedTime - Time.realtimeSinceStartup + m_StartTime;
        }
        else if (m_GameType == gamemodeConfig.MODETPYE.TIMELIMITMODE2)
        {
            leftTime = Time.realtimeSinceStartup - m_StartTime;
        }
        return leftTime;
    }

    /// <summary>
    /// Returns true only when the round was ended here, which requires the limit mode and an id
    /// that ObjType.IsHero accepts. Any other death leaves the round running.
    /// </summary>
    public bool HeroDeadStopGame(UInt64 id)
    { 
        if (m_GameType == gamemodeConfig.MODETPYE.TIMELIMITMODE2)
        {
            if (ObjType.IsHero(id))
            {
                StopGameMode();
                return true;
            }
        }

        return false;
    }

    protected void Reword()
    {
        // Cleared first so entries from the previous round do not reach the result screens.
        m_dicRewordInfo.Clear();
        //排序
        SingletonComponent<CharManager>.GetInstance().SetFinalRankInfo();
        if (SingletonComponent<CharManager>.GetInstance().m_charsList.Count <= 0)
        {
            // With no characters the dictionary stays empty and SetOtherInfo is skipped.
            return;
        }
        for (int i = 0; i < SingletonComponent<CharManager>.GetInstance().m_charsList.Count; ++i)
        {
            RewordInfo info = new RewordInfo();
            PacObjInfo objInfo = SingletonComponent<CharManager>.GetInstance().m_charsList[i].GetComponent<PacObjInfo>();
            info.ID = objInfo.GetInfo<UInt64>(PacObjInfo.ID);
            info.FinalScore = objInfo.GetInfo<int>(PacObjInfo.SCORE);
            info.PlayerName = objInfo.GetInfo<string>(PacObjInfo.NAME);
            info.TotalScore = objInfo.GetInfo<int>(PacObjInfo.SCORETOTAL);
            info.FinalRank = i + 1;
            info.KillPersonNum = objInfo.GetInfo<int>(PacObjInfo.KILLCOUNT);
            // Every player gets the same value: the seconds since the round started, not each
            // player's own survival.
            info.SurvivalTime = (int)(Time.realtimeSinceStartup - m_StartTime);
            info.HigestLianSha = objInfo.GetInfo<int>(PacObjInfo.MAXKILLCOMBO);
            info.Legendary = objInfo.GetInfo<int>(PacObjInfo.LEGENDARYCOUNT);
            // A best combo of 5 gives Dominate 1. A combo of 4 leaves it at 0.
            if (objInfo.GetInfo<int>(PacObjInfo.MAXKILLCOMBO) >= 5) {
                info.Dominate = 1;
            }

            // Keyed by player ID, so a repeated ID overwrites the earlier entry with the later,
            // lower-ranked one.
            m_dicRewordInfo[info.ID] = info;
        }

        SetOtherInfo();
    }
	
    /// <summary>
    /// Each of the four lists from CharManager gives its first character one medal flag, so one
    /// player can collect several. Each looked-up ID must already be a key in m_dicRewordInfo.
    /// </summary>
    private void SetOtherInfo()
    { 
        List<GameObject> mvpArray = SingletonComponent<CharManager>.GetInstance().GetCharMVPValue();
        UInt64 mvpId = mvpArray[0].GetComponent<PacObjInfo>().GetInfo<UInt64>(PacObjInfo.ID, 0);
        m_dicRewordInfo[mvpId].BestDiners = 1;

        List<GameObject> killArray = SingletonComponent<CharManager>.GetInstance().GetCharKillCount();
        UInt64 killId = killArray[0].GetComponent<PacObjInfo>().GetInfo<UInt64>(PacObjInfo.ID, 0);
        m_dicRewordInfo[killId].Monster = 1;

        List<GameObject> endArray = SingletonComponent<CharManager>.GetInstance().GetCharAllScore();
        UInt64 scoreId = endArray[0].GetComponent<PacObjInfo>().GetInfo<UInt64>(PacObjInfo.ID);
        m_dicRewordInfo[scoreId].Gourmand = 1;

        List<GameObject> deadArray = SingletonComponent<CharManager>.GetInstance().GetCharDeadRank(); 
        UInt64 deadId = deadArray[0].GetComponent<PacObjInfo>().GetInfo<UInt64>(PacObjInfo.ID);
        m_dicRewordInfo[deadId].Delicacy = 1;
    }

    protected void SendServerMsg()
    {
        // SendMsg is registered before the request is sent so that it receives the
        // acknowledgement.
        Singleton<MsgMgr>.GetInstance().RegMsgCall((int)gamesvr_message_cmd.cli_submit_battle_result_cmd, SendMsg);
        //发协议
        GameObject mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if (mainRole != null)
        {
            PacObjInfo objInfo = mainRole.GetComponent<PacObjInfo>();
            UInt64 mainId = objInfo.GetInfo<UInt64>(PacObjInfo.ID);
            // This throws if Reword produced no entry for the main role's ID.
            RewordInfo info = m_dicRewordInfo[mainId];
            CliSubmitBattleResultReq req = new CliSubmitBattleResultReq();
            BattleResultInfo battleInfo = new BattleResultInfo();
            // Mode IDs 1, 2 and 3 map to the limit, unlimit and online battle modes. Any other ID
            // leaves mode at its default.
            if (m_GameModeTID == 1)
                battleInfo.mode = BATTLE_MODE_TYPE.BT_LIMIT_MODE;
            else if (m_GameModeTID == 2)
                battleInfo.mode = BATTLE_MODE_TYPE.BT_UNLIMIT_MODE;
            else if (m_GameModeTID == 3)
                battleInfo.mode = BATTLE_MODE_TYPE.BT_ONLINE_MODE;
            battleInfo.finish_score = (UInt32)info.FinalScore;
            battleInfo.total_score = (UInt32)info.TotalScore;
            battleInfo.rank = (UInt32)info.FinalRank;
            battleInfo.kill_count = (UInt32)info.KillPersonNum;
            battleInfo.alive_time = (UInt32)info.SurvivalTime;
            // Death count is read live from the main role, because RewordInfo has no field for it.
            battleInfo.death_times = (UInt32)objInfo.GetInfo<int>(PacObjInfo.DEADCOUNT);
            battleInfo.max_kill = (UInt32)info.HigestLianSha;
            battleInfo.super_god = (UInt32)info.Legendary;
            battleInfo.medal1 = (UInt32)info.BestDiners;
            battleInfo.medal2 = (UInt32)info.Dominate;
            battleInfo.medal3 = (UInt32)info.Monster;
            battleInfo.medal4 = (UInt32)info.Gourmand;
            battleInfo.medal5 = (UInt32)info.Delicacy;
            req.info = battleInfo;
            Singleton<SocketMgr>.GetInstance().Request<CliSubmitBattleResultReq>("GateServer", req, (ushort)gamesvr_message_cmd.cli_submit_battle_result_cmd, m_iUserID);
        }
    }

    /// <summary>
    /// Runs as the battle-result reply. Coins are stored before the result screen is requested, so
    /// the screen callbacks can read m_GetCoin.
    /// </summary>
    protected void SendMsg(int command, uint nErrCode, MemoryStream buf)
    {
        CliSubmitBattleResultAck ack = new CliSubmitBattleResultAck();
        // An award of 0 is not written, so its answer has no body.
        if (buf != null)
            ack = Serializer.Deserialize<CliSubmitBattleResultAck>(buf);
        m_GetCoin = ack.award_coins;
        print("SendMsg" + ack.award_coins);

        // The timed mode plays sound 10008 and loads the ranked result screen. Every other mode
        // plays 10009 and loads the unlimited-mode screen.
        if (m_GameType == gamemodeConfig.MODETPYE.TIMEDMODE1) {
            soundConfig _sound = ConfigManager.GetConfig().sound(10008);
            Singleton<AudioManager>.GetInstance().PlayAudio(_sound.name);
            Singleton<UIManager>.GetInstance().LoadUIDelegate("UI/prefab/Jiesuan.prefab", LimitWindowFunc);
        } else {
            soundConfig _sound = ConfigManager.GetConfig().sound(10009);
            Singleton<AudioManager>.GetInstance().PlayAudio(_sound.name);
            Singleton<UIManager>.GetInstance().LoadUIDelegate("UI/prefab/Jiesuan_wuxiamoshi_a.prefab", UnLimitWindowFunc);
        }
    }

    /// <summary>
    /// Fills the timed-mode result screen: the coin badge, the player's icon, one cloned rank row
    /// per results entry with the player's own row copied into MyItem, and the return and share
    /// buttons.
    /// </summary>
    protected void LimitWindowFunc(GameObject Jiesuan)
    {
        GameObject myItem = Jiesuan.transform.FindChild("Node/MyItem").gameObject;
        GameObject _Yes = myItem.transform.FindChild("jinbi_a").gameObject;
        GameObject _No = myItem.transform.FindChild("jinbi_b").gameObject;

        // jinbi_a shows the awarded amount. jinbi_b replaces it when the award is 0.
        if (m_GetCoin == 0)
        {
            _Yes.SetActive(false);
            _No.SetActive(true);
        }
        else
        { 
            _Yes.SetActive(true);
            _No.SetActive(false);
            _Yes.transform.FindChild("Number").GetComponent<Text>().text = m_GetCoin.ToString();
        }

        GameObject playerIcon = myItem.transform.FindChild("Image").gameObject;
        ChangeSpriteComponent changeSpriteIcon = playerIcon.GetComponent<ChangeSpriteComponent>();
        // Both branches load the same sprite. The component is only added first when the icon
        // lacks one.
        if (null == changeSpriteIcon)
        {
            changeSpriteIcon = playerIcon.AddComponent<ChangeSpriteComponent>();
            changeSpriteIcon.Load("UI/Atlas/" + GetPlayerIcon(), typeof(Sprite));
        }
        else {
            changeSpriteIcon.Load("UI/Atlas/" + GetPlayerIcon(), typeof(Sprite));
        }

        GameObject mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        // Without a main role the ID stays 0, so MyItem is filled only if some entry is keyed 0.
        UInt64 mainId = 0;
        if (mainRole != null)
        {
            PacObjInfo objInfo = mainRole.GetComponent<PacObjInfo>();
            mainId = objInfo.GetInfo<UInt64>(PacObjInfo.ID);
        }

        GameObject rankTemp = Jiesuan.transform.FindChild("Node/BalanceScrollView/ViewPort/Grid/RankItem").gameObject;
        // The template stays hidden, so only the clones appear in the grid.
        rankTemp.SetActive(false);
        GameObject _ShareBtn = Jiesuan.transform.Find("Node/fenxiang").gameObject;
        GameObject _ReturnBtn = Jiesuan.transform.Find("Node/returnLogin").gameObject;
        int count = 0;
        foreach (KeyValuePair<UInt64, RewordInfo> pair in m_dicRewordInfo)
        {
            count++;
            GameObject childGo = GameObject.Instantiate(rankTemp);
            GameObject rankIcon = childGo.transform.FindChild("Image").gameObject;
            ChangeSpriteComponent rankChangeSpriteIcon = rankIcon.GetComponent<ChangeSpriteComponent>();
            if (null == rankChangeSpriteIcon)
            {
                rankChangeSpriteIcon = rankIcon.AddComponent<ChangeSpriteComponent>();
                // The player's own row shows their icon. Every other row gets a separate random
                // head icon from GetRankPlayerIcon.
                if (mainId == pair.Key)
                    rankChangeSpriteIcon.Load("UI/Atlas/" + GetPlayerIcon(), typeof(Sprite));
                else
                    rankChangeSpriteIcon.Load("UI/Atlas/" + GetRankPlayerIcon(), typeof(Sprite));
            }
            else
            {
                if (mainId == pair.Key)
                    rankChangeSpriteIcon.Load("UI/Atlas/" + GetPlayerIcon(), typeof(Sprite));
                else
                    rankChangeSpriteIcon.Load("UI/Atlas/" + GetRankPlayerIcon(), typeof(Sprite));
            }
            childGo.SetActive(true);
            childGo.name = "RankItem" + count;
            // Reparenting under the template's parent places the clone in the same grid as the
            // template.
            childGo.transform.parent = rankTemp.transform.parent;
            childGo.transform.localScale = Vector3.one;
            childGo.transform.localPosition = Vector3.zero;
            // The shown rank is the row's position in the enumeration, not the FinalRank field.
            childGo.transform.FindChild("rankname").GetComponent<Text>().text = count.ToString();
            childGo.transform.FindChild("playername").GetComponent<Text>().text = pair.Value.PlayerName;
            childGo.transform.FindChild("kempnumber_txt").GetComponent<Text>().text = pair.Value.KillPersonNum.ToString();
            childGo.transform.FindChild("scoreNumber").GetComponent<Text>().text = pair.Value.FinalScore.ToString();

            if (mainId == pair.Key)
            { 
                myItem.transform.FindChild("rankname").GetComponent<Text>().text = count.ToString();
                myItem.transform.FindChild("playername").GetComponent<Text>().text = pair.Value.PlayerName;
                myItem.transform.FindChild("kempnumber_txt").GetComponent<Text>().text = pair.Value.KillPersonNum.ToString();
                myItem.transform.FindChild("kempnumber_txt (1)").GetComponent<Text>().text = pair.Value.FinalScore.ToString();
            }
        }

        _ReturnBtn.GetComponent<Button>().onClick.AddListener(ReturnBtn);
        _ShareBtn.GetComponent<Button>().onClick.AddListener(ShareGetCoinBtn);
    }

    /// <summary>
    /// Fills the unlimited-mode screen with the main role's survival time, kills and total score,
    /// then wires the return, share and play-again buttons.
    /// </summary>
    void UnLimitWindowFunc(GameObject Jiesuan)
    {
        Debug.Log("Jiesuan_wuxiamoshi_a Is Loaded");
        GameObject myData = Jiesuan.transform.FindChild("Node/MyItem").gameObject;
        
        GameObject mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if (mainRole != null)
        {
            PacObjInfo objInfo = mainRole.GetComponent<PacObjInfo>();
            UInt64 mainId = objInfo.GetInfo<UInt64>(PacObjInfo.ID);

            // Example: a SurvivalTime of 125 gives 2 minutes and 5 seconds, shown as 02 and 05
            // with the "00" format.
            int finalMin = m_dicRewordInfo[mainId].SurvivalTime / 60;
            int finalSec = m_dicRewordInfo[mainId].SurvivalTime % 60;
            myData.transform.FindChild("SurvivalTimeTxt").GetComponent<Text>().text = finalMin.ToString("00") + "分" + finalSec.ToString("00") + "秒";
            myData.transform.FindChild("KillPersonNumTxt").GetComponent<Text>().text = m_dicRewordInfo[mainId].KillPersonNum.ToString();
            myData.transform.FindChild("TotalScoreTxt").GetComponent<Text>().text = m_dicRewordInfo[mainId].TotalScore.ToString();
        }

        GameObject _ShareBtn = Jiesuan.transform.Find("Node/fenxiang").gameObject;
        GameObject _ReturnBtn = Jiesuan.transform.Find("Node/returnLogin").gameObject;
        GameObject _PlayBtn = Jiesuan.transform.Find("Node/returnLogin (1)").gameObject;     

        _ReturnBtn.GetComponent<Button>().onClick.AddListener(ReturnBtn);
        _ShareBtn.GetComponent<Button>().onClick.AddListener(ShareGetCoinBtn);
        _PlayBtn.GetComponent<Button>().onClick.AddListener(PlayAgainBtn);
    }

    /// <summary>
    /// Returns to the lobby through a Lua-side state change.
    /// </summary>
    protected void ReturnBtn()
    {
        PacManUtil.Lua_ChangeToState((int)EGameState.eLobbyState);
    }

    /// <summary>
    /// Restarts play by switching the state manager straight to the play state.
    /// </summary>
    protected void PlayAgainBtn()
    {
        Singleton<StateManager>.GetInstance().ChangeToState(EGameState.ePlayState);
    }
    
    protected void ShareGetCoinBtn()
    {
        // ShareGetCoinFunc runs after the prefab loads.
        Singleton<UIManager>.GetInstance().LoadUIDelegate("UI/prefab/ShareUI.prefab",ShareGetCoinFunc);
    }

    /// <summary>
    /// The first load stores the panel and hooks up its five buttons. Later loads only reactivate
    /// the stored panel and leave the passed object unused.
    /// </summary>
    private void ShareGetCoinFunc(GameObject SharePlane)
    {
        if (m_ShareUI == null)
        {
            m_ShareUI = SharePlane;
            GameObject _WXFriendButton = m_ShareUI.transform.FindChild("ButtonBg/ButtonGrid/WXFriendButton/Button").gameObject;
            GameObject _WXFriendsButton = m_ShareUI.transform.FindChild("ButtonBg/ButtonGrid/WXFriendsButton/Button").gameObject;
            GameObject _WBButton = m_ShareUI.transform.FindChild("ButtonBg/ButtonGrid/WBButton/Button").gameObject;
            GameObject _CloseButton = m_ShareUI.transform.FindChild("CloseButton").gameObject;
            GameObject _CopyButton = m_ShareUI.transform.FindChild("CopyButton").gameObject;

            _WXFriendButton.GetComponent<Button>().onClick.AddListener(WXFriendBtn);
            _WXFriendsButton.GetComponent<Button>().onClick.AddListener(WXFriendsBtn);
            _WBButton.GetComponent<Button>().onClick.AddListener(WBBtn);
            _CloseButton.GetComponent<Button>().onClick.AddListener(CloseBtn);
            _CopyButton.GetComponent<Button>().onClick.AddListener(CopyBtn);
        }
        else
        {
            m_ShareUI.SetActive(true);
        }
    }

    protected void WXFriendBtn()
    {
        ShareFunc(1);
    }

    protected void WXFriendsBtn()
    {
        ShareFunc(2);
    }

    protected void WBBtn()
    {
        ShareFunc(3);
    }

    /// <summary>
    /// Fills ShareManager with the main role's kills and total score (an empty list without a main
    /// role), the share link and a Uid. It then renders the share picture; the callback passes
    /// wxType (1, 2 or 3 from the three buttons) with both image paths to the Android SDK and
    /// unloads the picture.
    /// </summary>
    protected void ShareFunc(int wxType)
    {
        List<string> ListStr = new List<string>();
        GameObject mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
        if (mainRole != null)
        {
            PacObjInfo objInfo = mainRole.GetComponent<PacObjInfo>();
            UInt64 mainId = objInfo.GetInfo<UInt64>(PacObjInfo.ID);
            ListStr.Add(m_dicRewordInfo[mainId].KillPersonNum.ToString());
            ListStr.Add(m_dicRewordInfo[mainId].TotalScore.ToString());
        }

        Singleton<ShareManager>.GetInstance().MList = ListStr;
        Singleton<ShareManager>.GetInstance().Longurl = GetShareLink();
        // Example: user ID 10000 and hero name "A" give "10000&n=%41".
        Singleton<ShareManager>.GetInstance().Uid = m_iUserID.ToString() + "&n=" + UrlEncode(m_HeroName);
        Singleton<ShareManager>.GetInstance().GetSharePicture("UI/prefab/SharePicture.prefab", delegate (string path, string smallPath)
        {
            Debug.Log(path);
            SingletonComponent<ServiceProvide>.GetInstance().AndroidSDKShareImage(wxType, path, smallPath);
            Singleton<ShareManager>.GetInstance().UnLoad();  
        });
    }

    /// <summary>
    /// Encodes every UTF-8 byte, even plain letters, as % plus two lowercase hex digits; for
    /// example byte 0x41 becomes %41 and byte 0x0A becomes %0a.
    /// </summary>
    public string UrlEncode(string str)
    {
        StringBuilder strBuilder = new StringBuilder();
        byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
        for (int i = 0; i < data.Length; i++)
        {
            // Convert.ToString with base 16 drops a leading zero, so PadLeft restores two digits
            // for bytes below 0x10.
            strBuilder.Append("%" + System.Convert.ToString(data[i], 16).PadLeft(2, '0'));
        }
        return strBuilder.ToString();
    }

    protected void CloseBtn()
    {
        // Hidden rather than destroyed, so ShareGetCoinFunc can show it again.
        m_ShareUI.SetActive(false);
    }

    /// <summary>
    /// Collects the head icon IDs equal to m_iIconID through the config callback, then returns the
    /// headpic of the first match. If no config matches, headIcon[0] throws.
    /// </summary>
    protected string GetPlayerIcon()
    {
        AllConfigs cof = ConfigManager.GetConfig();
        List<int> headIcon = new List<int>();
        cof.headicon(delegate(headiconConfig headicon)
        {
            if (headicon.id == m_iIconID)
            {
                headIcon.Add(headicon.id);
            }
            return false;
        });

        headiconConfig headiconConfig = cof.headicon(headIcon[0]);
        return headiconConfig.headpic;
    }

    /// <summary>
    /// Collects every head icon ID and picks one at random. The integer Random.Range excludes its
    /// upper bound, so with 5 icons the index is 0 to 4.
    /// </summary>
    protected string GetRankPlayerIcon()
    {
        AllConfigs cof = ConfigManager.GetConfig();
        List<int> headIcon = new List<int>();
        cof.headicon(delegate(headiconConfig headicon)
        {
            headIcon.Add(headicon.id);
            return false;
        });
        int index = UnityEngine.Random.Range(0, headIcon.Count);
        headiconConfig headiconConfig = cof.headicon(headIcon[index]);
        return headiconConfig.headpic;
    }

    /// <summary>
    /// Returns the link of the first sharelist entry the callback collects with sharetype 2. If
    /// there is none, shareList[0] throws.
    /// </summary>
    protected string GetShareLink()
    {
        AllConfigs cof = ConfigManager.GetConfig();
        List<int> shareList = new List<int>();

        cof.sharelist(delegate (sharelistConfig sharelist)
        {
            if (sharelist.sharetype == 2)
            {
                shareList.Add(sharelist.id);
            }
            return false;
        });

        sharelistConfig sharelistConfig = cof.sharelist(shareList[0]);
        return sharelistConfig.sharelink;
    }

    protected void CopyBtn()
    { 
        
    }
}
