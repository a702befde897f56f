/*
 * A lobby state that, after the base entry, initializes the character, UI and effect managers in
 * that order.
 */
using UnityEngine;

public class PacLobbyState : LobbyState
{
    public override void In()
    {
        base.In();
        SingletonComponent<CharManager>.GetInstance().Init();
        Singleton<UIManager>.GetInstance().Init();
		Singleton<EffectManager>.GetInstance ().Init();
    }

    public override void Out()
    {
        base.Out();
    }
}
