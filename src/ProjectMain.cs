/*
 * Specialises GameMain for this game. It adds socket commands to SocketMgr.s_NoReSendMsg, creates
 * managers, registers game states and the transition objects between them, installs the channel
 * SDK info, drives the hot-update and big-update UI, and handles account switches, share success,
 * disconnection and the Android back key. The update methods find the UI_Root/regeng panel on
 * first use and cache it with its Slider in fields that DoNoUpdate, DoHotUpdate and DoBigUpdate
 * share.
 */
using UnityEngine;
using Pacman;
using PacmanOL;
using home.MemoryEncrypt;

public class ProjectMain:GameMain
{
	GameObject m_hotUpdateUIRoot;
	GameObject m_bigHotUpdateRoot;
	Transform m_hotSlider;

    public override void InitNet()
    {
        base.InitNet();

        SocketMgr.s_NoReSendMsg.Add((ushort)gamesvr.gamesvr_message_cmd.cli_keep_alive_cmd);
        SocketMgr.s_NoReSendMsg.Add((ushort)loginsvr.loginsvr_message_cmd.login_player_login_cmd);
        SocketMgr.s_NoReSendMsg.Add((ushort)gatesvr.gatesvr_message_cmd.gate_player_register_cmd);
        SocketMgr.s_NoReSendMsg.Add((ushort)gamesvr.gamesvr_message_cmd.cli_login_cmd);
    }
	
	// Use this for initialization
	public override void InitManager()
	{
        ConfigManager.GetConfig();
		base.InitManager();
		GameModeManager gameMode = SingletonComponent<GameModeManager>.GetInstance();
        // GameModeManager is created through GetInstance but left disabled, so Unity does not call
        // its Update.
        gameMode.enabled = false;
        SingletonComponent<HeartController>.GetInstance();
	}
	
	public void OnDestroy()
	{
		Singleton<SocketMgr>.GetInstance().DisconnectAll();
	}
	
	public override void InitGameState()
	{
        StateManager sManager = Singleton<StateManager>.GetInstance();
        sManager.RegistState(new VersionState());
        sManager.RegistState(new VersionLoginState());
        sManager.RegistState(new PacLoginState());
        sManager.RegistState(new PacLobbyState());
        sManager.RegistState(new PlayState());
        sManager.RegistState(new PacReConnectionState());

        // Produce objects are keyed by source and target state. ePlayState to ePlayState is
        // registered as its own transition, and both lobby and play can move to reconnection.
        sManager.RegistStateProduce( EGameState.eLobbyState, EGameState.ePlayState, new LoginToBattleProduce());
        sManager.RegistStateProduce( EGameState.ePlayState, EGameState.ePlayState, new PlayStateToPlayStateProduce());

        sManager.RegistStateProduce(EGameState.eLobbyState, EGameState.eReConnectionState, new LobbyStateToReConnectionProduce());
        sManager.RegistStateProduce(EGameState.ePlayState, EGameState.eReConnectionState, new PlayStateToReConnectionProduce());
	}

    public override void DisConnection()
    {
        Debug.Log("DisConnection");
        SingletonComponent<PacManOffLineManager>.GetInstance().LoginDisConnection();
    }

    public override void ShareSuccess()
    {
        if (!PacManUtil.HasAppKey("ShareGetSkinTip"))
        {
            // The key is written only the first time, but the Lua callback runs on every share
            // success.
            PacManUtil.SetAppString("ShareGetSkinTip", "Success");
        }

        Singleton<LuaManager>.GetInstance().CallFunction("ShareController.ShareSuccessCallBack");
    }

	public override void SwitchAccount()
	{
        // The switch flag and the HeartController Duty call come before the disconnect notice and
        // the move to the login state.
        SingletonComponent<PacManOffLineManager>.GetInstance().m_bSwitchAccount = true;
        SingletonComponent<HeartController>.GetInstance().Duty();
        Singleton<LuaNet>.GetInstance().NotifyDisconnectAll();
		Singleton<StateManager>.GetInstance().ChangeToState(EGameState.eLoginState);
	}
	
	public override void DoNoUpdate()
	{
		// update no thing
		if (m_hotUpdateUIRoot == null)
		{
			m_hotUpdateUIRoot = GameObject.Find("UI_Root/regeng");
			// The panel and slider are cached, so later calls skip GameObject.Find.
			m_hotSlider = m_hotUpdateUIRoot.transform.FindChild("Slider");
		}

        m_hotSlider.GetComponent<UnityEngine.UI.Slider>().value = 1.0f;
		
		m_hotUpdateUIRoot.SetActive(false);
		
		GameObject.Find("UI_Root/lenggengxin").SetActive(false);
	}
	
	public override void DoHotUpdate()
	{
		// 更新中
		if (m_hotUpdateUIRoot == null)
		{
			m_hotUpdateUIRoot = GameObject.Find("UI_Root/regeng");
			m_hotSlider = m_hotUpdateUIRoot.transform.FindChild("Slider");
			// lenggengxin is hidden here only on the first call, while the cache is still empty.
			GameObject.Find("UI_Root/lenggengxin").SetActive(false);
		}

		// This equals the current count over the max count: with max 10 and current 4, 1 - 6/10
		// gives 0.4.
		m_hotSlider.GetComponent<UnityEngine.UI.Slider>().value = 1.0f - (float)(m_vc.m_iMaxCount - m_vc.m_iCurCount) / m_vc.m_iMaxCount;
		
		if (m_vc.m_iCurCount == 1)
		{
			m_hotUpdateUIRoot.SetActive(false);
		}
	}
	
	public override void DoBigUpdate(string downLoad)
	{
		if (m_hotUpdateUIRoot == null)
		{
			m_hotUpdateUIRoot = GameObject.Find("UI_Root/regeng");
			// The panel is hidden only on first lookup; on every call, the progress display is
			// left to ApkUpdateComponent.UpdateRate.
			m_hotUpdateUIRoot.SetActive(false);
		}
			
		ApkUpdateComponent.UpdateRate();
	}

    public override void InitSDK()
    {
		ServiceProvide sdkService = SingletonComponent<ServiceProvide>.GetInstance();
		// The SDK info installed here is PacManMelleVikInfo, not the iOS class.
		sdkService.baseInfo = new PacManMelleVikInfo();
    }

    public override void ChannelLoginUI()
    {
        GameObject.Find("UI_Root").transform.FindChild("ChannelLoginUI").transform.gameObject.SetActive(true);
    }

    public override void Update()
    {
        base.Update();
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // On Android, Escape during play sends UI message ReturnLobby. In any other state it
                // does nothing here.
                if (Singleton<StateManager>.GetInstance().GetCurState().m_iKey == EGameState.ePlayState)
                {
                    UIMessage.SendMsg(MessageDef.ReturnLobby, string.Empty);//游戏中Esc按键
                }
            }
        }
    }
}
