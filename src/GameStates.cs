using UnityEngine;

/// <summary>
/// Asks the version server for the current version; GameMain.VersionUpdate takes the answer.
/// </summary>
public class VersionState : BaseState
{
    public VersionState()
    {
        m_iKey = EGameState.eVersionState;
    }

    public override void In()
    {
        BaseVersionManager manager = BaseVersionManager.CreateInstance<BaseVersionManager>(GameMain.GetInstance());
        manager.Init();
        manager.ConnectVersion();
    }
}

/// <summary>
/// Signs in through the channel; once the login script has verified the player, the sign-in calls
/// GameMain.InitManager, which goes on to the login state.
/// </summary>
public class VersionLoginState : BaseState
{
    public VersionLoginState()
    {
        m_iKey = EGameState.eVersionLoginState;
    }

    public override void In()
    {
        BaseVersionManager.GetInstance().ConnectVersionLogin();
    }
}

/// <summary>
/// Logs in to the game servers; m_work times the tries (one at once, then one every 8 s, ten in
/// all).
/// </summary>
public class LoginState : BaseState
{
    protected TTSWork m_work = new TTSWork();

    public LoginState()
    {
        m_iKey = EGameState.eLoginState;
    }

    public override void In()
    {
        m_work.Init(8000, 10);
    }
}

/// <summary>
/// The lobby shows its view (UI/prefab/Home.prefab) while it is the current state.
/// </summary>
public class LobbyState : BaseState
{
    public LobbyState()
    {
        m_iKey = EGameState.eLobbyState;
    }

    public override void In()
    {
        Singleton<UIManager>.GetInstance().Init();
        Singleton<UIManager>.GetInstance().LoadUI("UI/prefab/Home.prefab");
    }

    public override void Out()
    {
        Singleton<UIManager>.GetInstance().HideUI("Home");
    }
}

public class BasePlayState : BaseState
{
    public BasePlayState()
    {
        m_iKey = EGameState.ePlayState;
    }
}

public class ReConnectionState : BaseState
{
    public ReConnectionState()
    {
        m_iKey = EGameState.eReConnectionState;
    }
}
