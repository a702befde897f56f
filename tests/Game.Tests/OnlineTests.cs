using System.Collections.Generic;
using PacmanOL;
using UnityEngine;
using Xunit;

// The online battle, entered from the lobby's online start as the user does.
public class OnlineTests
{
	static Pacman.Position Cell(BaseChar c) => MapManager.GetInstance().VectorToPosition(c.GetBaseCharInfo().GetPosition());

	static void Quit()
	{
		EngineHost.KeyDown(KeyCode.Escape);
		Assert.True(EngineHost.RunUntil(() => GameObject.Find(Lobby.Hud + "Quit/Confirm") != null, 2));
		Assert.True(EngineHost.Click(Lobby.Hud + "Quit/Confirm"));
		Assert.True(EngineHost.RunUntil(() => Lobby.State() == EGameState.eLobbyState, 5));
		EngineHost.Frame();
	}

	// The role the Lua made stands on a free cell with the one camera component following it, and
	// an "up" through the chosen control (the cross) turns it up its column of the grid.
	[Fact]
	public void AnUpThroughTheChosenControlTurnsTheRoleUpTheGrid()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "StartOnline");
			Assert.True(GameMain.GetInstance().m_IsOnline);
			PlayerChar role = Charmanager.GetInstance().GetRoleChar();
			Assert.Equal(Singleton<LuaManager>.GetInstance().GetUInt64Value("PacManUserId"), role.GetBaseCharInfo().GetCharID());
			Assert.True(MapManager.GetInstance().CanUsePosition(Cell(role)));
			CameraComponent camera = Assert.Single(Camera.main.GetComponents<CameraComponent>());
			Assert.Same(role.GetCharRoot().transform, camera.m_target);
			Assert.Equal(role.GetCharRoot().transform.position.x, camera.transform.position.x);
			Assert.Equal(role.GetCharRoot().transform.position.z, camera.transform.position.z);

			// (4, 4): open up, down, left and right.
			role.SetMoveDirAndPos(Vector3.zero, new Pacman.Position(4, 4));
			Assert.True(EngineHost.Click(Lobby.Hud + "CrossControl/Up"));
			EngineHost.Run(0.6f);

			Assert.Equal(4f, role.GetBaseCharInfo().GetPosition().x);
			Assert.True(Cell(role).Y < 4);
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	// Escape and confirm clear the online characters and enter the lobby; a second online round
	// has its own role alone, and an offline round after it none of the online ones, each with one
	// camera component following its character.
	[Fact]
	public void LeavingEntersTheLobbyAndTheNextOnlineAndOfflineRoundsStartClean()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Transform chars = GameObject.Find("OnLineCharRoot").transform;
			Lobby.Battle("Cross", "StartOnline");
			GameObject first = Charmanager.GetInstance().GetRoleChar().GetCharRoot();
			Quit();
			Assert.Null(Charmanager.GetInstance().GetRoleChar());
			Assert.Equal(0, chars.childCount);
			Assert.Null(GameObject.Find(Lobby.Hud + "Time"));

			Lobby.Battle("Cross", "StartOnline");
			PlayerChar role = Charmanager.GetInstance().GetRoleChar();
			Assert.NotSame(first, role.GetCharRoot());
			Assert.Equal(1, chars.childCount);
			Assert.Same(role.GetCharRoot().transform, Assert.Single(Camera.main.GetComponents<CameraComponent>()).m_target);
			Quit();

			Lobby.Battle("Cross", "Start");
			Assert.False(GameMain.GetInstance().m_IsOnline);
			Assert.Equal(0, chars.childCount);
			GameObject hero = SingletonComponent<CharManager>.GetInstance().m_mainRole;
			Assert.Same(hero.transform, Assert.Single(Camera.main.GetComponents<CameraComponent>()).m_target);
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	// A deleted player or bean character goes back to its own pool; a character's triggers tick
	// once a period until their timeout, and one without a period that is first updated past its
	// timeout still fires and ends.
	[Fact]
	public void OnlineCharactersGoBackToTheirPoolsAndTheirTriggersKeepTime()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "StartOnline");
			Charmanager chars = Charmanager.GetInstance();
			PlayerChar player = chars.CreatePlayerChar(7, 1001, false);
			BeanChar bean = chars.CreateBeanChar(8, 1001);
			player.SetCharState(BaseChar.CHAR_STATE.CHAR_STATE_NEED_DESTORY);
			bean.SetCharState(BaseChar.CHAR_STATE.CHAR_STATE_NEED_DESTORY);
			EngineHost.Frame();
			Assert.Null(chars.GetCharByCharID(7));
			Assert.Null(chars.GetCharByCharID(8));
			Assert.Same(player, COnlineMain.GetInstance().AllocPlayerChar());
			Assert.Same(bean, COnlineMain.GetInstance().AllocBeanChar());

			PlayerChar role = chars.GetRoleChar();
			var late = new List<bool>();
			var ticks = new List<bool>();
			role.AddEventTrigger(Time.time - 1, 0.5f, 0, end => late.Add(end));
			role.AddEventTrigger(Time.time, 2, 0.25f, end => ticks.Add(end));
			EngineHost.Frame();
			Assert.Equal(new[] { true }, late);
			Assert.Single(role.m_EventTrigger);
			Assert.True(EngineHost.RunUntil(() => role.m_EventTrigger.Count == 0, 4));
			Assert.Equal(new[] { false, false, false, false, false, false, false, true }, ticks);
		}
		finally
		{
			Lobby.Leave(server);
		}
	}
}
