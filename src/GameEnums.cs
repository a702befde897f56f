/// <summary>
/// Kinds of object ids (ObjType keeps a counter for each of the first four). eMainControl is the
/// kind the controlled characters carry, which is ePlayer.
/// </summary>
public enum EObjType
{
    ePlayer = 0,
    eBean = 1,
    eEffect = 2,
    eBlock = 3,
    eMainControl = ePlayer,
}

public enum LoadState
{
    NOT,
    LOADING,
    LOADED,
}

/// <summary>
/// UIMessage ids, as MessageDef numbers them.
/// </summary>
public enum U_MSG_ID
{
    MAIN_ROLE_ENERGY = MessageDef.KillCombo,
    KILL_NOTIFY = MessageDef.KillNotify,
    MAIN_ROLE_DIE = MessageDef.HeroDead,
    STRENGTHEN_TIME_CHANGED = MessageDef.ChangeTransTime,
    KILL_COUNT = MessageDef.HeroKill,
    CLICK_RETURN_LOBBY = MessageDef.ReturnLobby,
}

/// <summary>
/// UI events; the values index UI_ViewEvent's listener lists.
/// </summary>
public enum EUIEvent
{
    OnClick,
    OnValueChanged,
    OnListItemCenterChanged,
    OnListItemCreate,
    OnCenterChange,
}

/// <summary>
/// Horizontal fills a grid row by row; Vertical column by column.
/// </summary>
public enum GridAlignment
{
    Horizontal,
    Vertical,
}
