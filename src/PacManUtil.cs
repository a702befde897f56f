using UnityEngine;

/// <summary>
/// Small helpers the game and its Lua share: app flags kept in PlayerPrefs, and a state change by
/// number.
/// </summary>
public static class PacManUtil
{
    public static bool HasAppKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static void SetAppString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    public static void Lua_ChangeToState(int state)
    {
        Singleton<StateManager>.GetInstance().ChangeToState((EGameState)state);
    }
}
