using UnityEngine;

/// <summary>
/// What the version and sign-in code tells the game.
/// </summary>
public interface IVersionInterface
{
    void VersionUpdate(string version, string update_url, string download_url, string auto_download_url);
    void DisConnection();
    void ChannelLoginUI();
    void InitManager();
    void SwitchAccount();
    void ShareSuccess();
    void RechargeSuccess();
}

public enum VersionType
{
    NoUpdate,
    HotUpdate,
    BigUpdate,
}

/// <summary>
/// The game's root component. Start runs InitNet, InitManager, InitGameState and InitSDK in that
/// order and starts the package copy (PackageToSD); once that is done Update enters the version
/// state; the version answer decides between going on at once, a hot update and a new package;
/// the sign-in then calls InitManager again, which enters the login state.
/// Update runs the managers that need the main thread every frame.
/// </summary>
public class GameMain : MonoBehaviour, IVersionInterface
{
    static GameMain s_instance;

    public bool m_IsOnline = false;
    public GameObject OnLineCharRoot;
    public VersionComponent m_vc;

    bool m_bManagerInit = false;
    VersionType m_updateType = VersionType.NoUpdate;
    bool m_bUpdating = false;
    string m_downloadUrl;
    ApkUpdateComponent m_apkUpdate;
    PackageToSD m_package;

    public static GameMain GetInstance()
    {
        return s_instance;
    }

    protected virtual void Awake()
    {
        s_instance = this;
        DontDestroyOnLoad(gameObject);
    }

    protected virtual void Start()
    {
        UtilityFun.CreatCache();
        OnLineCharRoot = new GameObject("OnLineCharRoot");
        DontDestroyOnLoad(OnLineCharRoot);
        m_vc = gameObject.AddComponent<VersionComponent>();

        InitNet();
        InitManager();
        InitGameState();
        InitSDK();
        m_package = gameObject.AddComponent<PackageToSD>();
        m_package.Do();
    }

    public virtual void InitNet()
    {
        Singleton<SocketMgr>.GetInstance().Init();
        Singleton<LuaNet>.GetInstance();
    }

    /// <summary>
    /// The first call starts the managers; the sign-in calls it again once the player is verified,
    /// and that call enters the login state.
    /// </summary>
    public virtual void InitManager()
    {
        if (m_bManagerInit)
        {
            Singleton<StateManager>.GetInstance().ChangeToState(EGameState.eLoginState);
            return;
        }
        m_bManagerInit = true;
        Singleton<ResourceManager>.GetInstance().Init();
        Singleton<AudioManager>.GetInstance().Init();
        Singleton<LuaManager>.GetInstance().Init();
        Singleton<PbManager>.GetInstance().Init();
    }

    public virtual void InitGameState()
    {
    }

    public virtual void InitSDK()
    {
    }

    public virtual void VersionUpdate(string version, string update_url, string download_url, string auto_download_url)
    {
        m_updateType = m_vc.VersionUpdate(version, update_url);
        Debug.Log("VersionUpdate " + version + ": " + m_updateType);
        switch (m_updateType)
        {
            case VersionType.NoUpdate:
                DoNoUpdate();
                Singleton<StateManager>.GetInstance().ChangeToState(EGameState.eVersionLoginState);
                break;
            case VersionType.HotUpdate:
                m_bUpdating = true;
                break;
            case VersionType.BigUpdate:
                m_downloadUrl = download_url;
                ApkUpdateComponent.s_DownLoadPath = download_url;
                ApkUpdateComponent.s_AutoDownLoadPath = auto_download_url;
                m_apkUpdate = gameObject.AddComponent<ApkUpdateComponent>();
                m_apkUpdate.ShowWindow();
                m_bUpdating = true;
                break;
        }
    }

    public virtual void DoNoUpdate()
    {
    }

    public virtual void DoHotUpdate()
    {
    }

    public virtual void DoBigUpdate(string downLoad)
    {
    }

    public virtual void DisConnection()
    {
    }

    public virtual void ChannelLoginUI()
    {
    }

    public virtual void SwitchAccount()
    {
    }

    public virtual void ShareSuccess()
    {
    }

    public virtual void RechargeSuccess()
    {
    }

    public virtual void Update()
    {
        Singleton<SocketMgr>.GetInstance().Update();
        Singleton<MsgMgr>.GetInstance().Update();
        if (m_bManagerInit)
        {
            Singleton<ResourceManager>.GetInstance().Update();
            Singleton<PbManager>.GetInstance().Update();
        }
        Singleton<StateManager>.GetInstance().Update(Time.deltaTime);
        if (m_package != null && m_package.m_bIsDone)
        {
            m_package = null;
            Singleton<StateManager>.GetInstance().ChangeToState(EGameState.eVersionState);
        }

        if (!m_bUpdating)
            return;
        if (m_updateType == VersionType.HotUpdate)
        {
            DoHotUpdate();
            if (m_vc.m_bIsDone)
            {
                m_bUpdating = false;
                Singleton<StateManager>.GetInstance().ChangeToState(EGameState.eVersionLoginState);
            }
        }
        else if (m_updateType == VersionType.BigUpdate)
        {
            DoBigUpdate(m_downloadUrl);
            if (m_apkUpdate.isDown())
            {
                m_bUpdating = false;
                m_apkUpdate.ApkUpdateOver();
            }
        }
    }
}
