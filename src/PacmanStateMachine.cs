/*
 * States and transition produces for login, reconnection and play. The login state polls its work
 * object and then hands connection details to Lua. PlayState sets up either online or offline
 * systems on entry and tears them down on exit. While PlayStop is set, both steps are skipped. The
 * produces return false until their work is done, for example creating the map and polling
 * MapManager.m_Loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class PacLoginState : LoginState
{
	public PacLoginState()
	{

	}

	public override void In()
	{
		base.In();
	}

	public override void Update(float time)
	{
		bool isExit;
		// Update reports true once the work finishes; isExit then selects disconnection instead of
		// login.
		if (m_work.Update(out isExit))
		{
			if (isExit)
				SingletonComponent<PacManOffLineManager>.GetInstance().LoginDisConnection();
			else
			{
				string[] server;
				string token;
				string userId;
				int channel;
				string appid;
				int area;
				string device;
				string deviceuuid;
				string os;
				string osvers;
				string cpscid;
				// Uses account and device details when a version manager exists; otherwise host
				// and port come from ServerSettings and the rest are fixed values.
				if (BaseVersionManager.GetInstance() != null)
				{
                    server = BaseVersionManager.GetInstance().ServerInfo;
                    token = BaseVersionManager.GetInstance().token;
                    userId = BaseVersionManager.GetInstance().userid;
					channel = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.channel;
					appid = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.appid;
					area = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.area;
					device = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.device;
					deviceuuid = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.deviceuuid;
					os = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.os;
					osvers = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.osvers;
					cpscid = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.cpscid;
				}
				else
				{
					//测试代码
					server = new string[] { ServerSettings.Get().host, ServerSettings.Get().loginPort.ToString() };
					token = "YOUR_TEST_TOKEN";
					userId = "YOUR_TEST_USER_ID";
					channel = 100000;
					appid = string.Empty;
					area = 0;
					device = string.Empty;
					deviceuuid = string.Empty;
					os = string.Empty;
					osvers = string.Empty;
					cpscid = string.Empty;
				}

				//需要传入IP，port，token，userid参数
				Singleton<LuaManager>.GetInstance ().CallFunction ("LoadLoginPrefab", server, server.Length, token, userId,
					channel, appid, area, device, deviceuuid, os, osvers, cpscid);


			}
		}
		
	}

	public override void Out()
	{
	}
}



public class PacReConnectionState : ReConnectionState
{

	public PacReConnectionState()
	{

	}

	public override void In()
	{
		// 调用父类方法
		base.In();
	}

	public override void Out()
	{
		// 调用父类方法
		base.Out();
	}
}


public class PlayState : BasePlayState
{
    public PlayState()
    {
        // Registers this state under the play-state key.
        m_iKey = EGameState.ePlayState;
    }

	public override void In()
	{
		// In consumes PlayStop by clearing it and returning, so resuming skips setup; Out only
		// reads the flag and skips teardown.
		if (SingletonComponent<PacManOffLineManager>.GetInstance().PlayStop == true)
		{
			SingletonComponent<PacManOffLineManager>.GetInstance().PlayStop = false;
			return;
		}
		SingletonComponent<ServiceProvide>.GetInstance().baseInfo.HideSuspensionFrame();
		Singleton<ObjType>.GetInstance().Init();
		Singleton<LuaManager>.GetInstance().CallFunction("OnInPlayState");
        Singleton<UIManager>.GetInstance().Init();
		Singleton<EffectManager>.GetInstance().Init();

		if (GameMain.GetInstance().m_IsOnline == true)
		{
			Singleton<PacmanOL.COnlineMain>.GetInstance().Init();
		}
		else
		{
			SingletonComponent<GameModeManager>.GetInstance().StartGameMode();
            SingletonComponent<CharManager>.GetInstance().Init();
			Singleton<AIManagaer>.GetInstance().Start();
			// Hero creation follows game-mode start and CharManager Init, since it uses the mode's
			// skin id and character manager.
			ulong charId = Singleton<ObjType>.GetInstance().GetTypeCanUseID(EObjType.ePlayer);
			GameObject hero=SingletonComponent<CharManager>.GetInstance().CreateHero(charId, SingletonComponent<GameModeManager>.GetInstance().m_iSkinId);
			CharManager.SetRandomPosition(hero);
			Singleton<BeanManager>.GetInstance().Init();
			// Adds the camera component if it is missing, then aims it at the hero.
			CameraComponent cmr = Camera.main.GetComponent<CameraComponent>();
			if (cmr == null)
				cmr = Camera.main.gameObject.AddComponent<CameraComponent>();
			cmr.SetTarget(hero.transform);
			cmr.ReSetCamera();
		}

		Singleton<UIManager>.GetInstance().LoadUI("UI/prefab/Zhandou.prefab");
		// Update does nothing until a full setup has set this flag.
		m_bUpdate = true;
    }

    public override void Out()
    {
		if (SingletonComponent<PacManOffLineManager>.GetInstance().PlayStop == true)
		{
			return;
		}
		SingletonComponent<ServiceProvide>.GetInstance().baseInfo.ShowSuspensionFrame();
		Singleton<LuaManager>.GetInstance().CallFunction("OnOutPlayState");
        Singleton<UIManager>.GetInstance().Out();
        // The map is released in both online and offline mode.
        Singleton<MapManager>.GetInstance().ReleaseMap();

		if (GameMain.GetInstance().m_IsOnline == true)
		{
			Singleton<PacmanOL.COnlineMain>.GetInstance().Clear();
		}
		else
		{
			Singleton<AIManagaer>.GetInstance().End();
			SingletonComponent<CharManager>.GetInstance().ClearAllCharacter();
			Singleton<BeanManager>.GetInstance().Out();
			SingletonComponent<GameModeManager>.GetInstance().OutGameMode();
		}
    }

    public override void Update(float time)
    {
        if (m_bUpdate == false)
            return;

		if (GameMain.GetInstance().m_IsOnline == true)
		{
			Singleton<PacmanOL.COnlineMain>.GetInstance().Update();
		}
		else
		{
			Singleton<AIManagaer>.GetInstance().Update(time);
			Singleton<BeanManager>.GetInstance().Update();
		}
    }
}



public class PlayStateToPlayStateProduce : BaseStateProduce
{
    /// <summary>
    /// Makes CreateMap run once per transition; it is reset on completion so the next run loads
    /// again.
    /// </summary>
    bool bLoadMap = false;
    public PlayStateToPlayStateProduce()
    {

    }

    public override bool Update(float deltaTime)
    {
        if (bLoadMap == false)
        {
            Singleton<MapManager>.GetInstance().CreateMap(SingletonComponent<GameModeManager>.GetInstance().m_iMapId);
            bLoadMap = true;
        }

        // Returning false keeps the transition running until OnMapLoaded marks the map ready.
        if (Singleton<MapManager>.GetInstance().m_Loaded == false)
        {
             return false;
        }

        bLoadMap = false;
        return true;
    }
}


public class PlayStateToReConnectionProduce : BaseStateProduce
{
	TTSWork m_work = new TTSWork();
	public PlayStateToReConnectionProduce()
	{

	}

	public override void In()
	{
        // Re-initialised on each entry, so every reconnection starts fresh.
        m_work.Init(8000, 10);
	}

	public override bool Update(float deltaTime)
	{
		// While offline, it keeps retrying; once Line is true the transition completes.
		if (SingletonComponent<PacManOffLineManager>.GetInstance().Line == false)
		{
			bool isExit;
            if (!m_work.Update(out isExit))
            {
                return false;
            }

			if (isExit)
			{
                SingletonComponent<PacManOffLineManager>.GetInstance().LoginDisConnection();
			}
			else
			{
				Singleton<LuaManager>.GetInstance().CallFunction("LoginServerInit.LoginServer", 1);
			}
			// Even after a login attempt this returns false; completion waits for Line to become
			// true.
			return false;
		}
		else
		{
			return true;
		}
	}

	public override void Out()
	{
		// On leaving, closes the offline UI and asks Lua to jump back to the play state.
		Singleton<LuaManager>.GetInstance().CallFunction("UIOffLineController.Close");
		Singleton<LuaManager>.GetInstance().CallFunction("JumpToPlayState");
	}
}



public class LoginToBattleProduce : BaseStateProduce
{
	bool bLoadMap = false;
	GameObject m_loadRoot;
	Slider m_loadSlider;
	public LoginToBattleProduce()
	{

	}

	public override void In ()
	{
		base.In ();

		// The loading UI and preload start only on the first entry, when preload has neither
		// started nor finished.
		if (PreLoad.s_bLoaded == false && PreLoad.s_bStarted == false)
		{
            m_loadRoot = GameObject.Find("UI_Root/depth5/Loading");
			if (m_loadRoot != null)
			{
				m_loadRoot.SetActive(true);
                m_loadSlider = m_loadRoot.GetComponentInChildren<Slider>();
                var slider = m_loadRoot.GetComponentInChildren<SliderNoDrag>();
				if (slider != null)
				{
					slider.enabled = false;
				}
            }

            Singleton<PreLoad>.GetInstance().StartLoad();
        }
	}

	public override bool Update (float deltaTime)
	{
		if (bLoadMap == false)
		{
			Singleton<MapManager>.GetInstance ().CreateMap (SingletonComponent<GameModeManager>.GetInstance().m_iMapId);
			bLoadMap = true;
		}
		
		if (Singleton<MapManager>.GetInstance ().m_Loaded == false) 
		{
			return false;
		}

        // LoadPercent is treated as the fraction still remaining, so 0.25 remaining shows the
        // slider at 0.75.
        float remaining = Singleton<PreLoad>.GetInstance().LoadPercent();
        if (m_loadSlider != null)
	    {
		    m_loadSlider.value = 1 - remaining;
	    }

		// Completes only when exactly zero remains, then marks preload done and hides the loading
		// UI.
		if (remaining == 0.0f)
        {
            PreLoad.s_bLoaded = true;
            bLoadMap = false;
			if (m_loadRoot != null)
			{
				m_loadRoot.SetActive(false);
			}
            return true;
        }


		return false;
	}
}
