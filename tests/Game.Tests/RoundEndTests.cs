using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The end of an offline round: the result submitted to the gate (1502, as the stand-in server logs
// it), the results screen from its answer, and what follows.
public class RoundEndTests
{
	/// <summary>
	/// The time mode and the survival mode each show their results under a root of their own.
	/// </summary>
	const string Results = "UI_Root/depth1/Jiesuan/default/Node/";
	const string Survival = "UI_Root/depth1/Jiesuan_wuxiamoshi_a/default/Node/";

	[Fact]
	public void TheTimeModeEndsByTimeThenSubmitsTheHerosResultAndShowsEveryCharactersRow()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "Start");
			GameModeManager mode = SingletonComponent<GameModeManager>.GetInstance();
			CharManager chars = SingletonComponent<CharManager>.GetInstance();
			PacObjInfo hero = chars.m_mainRole.GetComponent<PacObjInfo>();
			// RunUntil waits inside the capture for the results row. That row is built from the
			// server's answer, so the submission line is already in the log when the capture ends.
			string log = Lobby.Logged(() =>
			{
				// The config's 120 seconds have passed; the hero died three times and scored 5.
				hero.SetInfo(PacObjInfo.DEADCOUNT, 3);
				hero.SetInfo(PacObjInfo.SCORETOTAL, 5);
				// Moving the start back by the mode's configured time (120 s) leaves no time on
				// the clock, so the round ends by time in the frames that follow.
				mode.m_StartTime -= ConfigManager.GetConfig().gamemode(1).time;
				Assert.True(EngineHost.RunUntil(() => GameObject.Find(Results + "MyItem") != null, 10));
			});

			Assert.False(mode.enabled);
			Assert.False(ObjType.GetRootByTypeID(EObjType.ePlayer).activeSelf);
			int rank = hero.GetInfo<int>(PacObjInfo.FINALRANK);
			// Rank and score are read back from the hero, since the random play in the run frames
			// decides them; only the total of 5 and the kills are fixed.
			Assert.Contains("result mode BT_LIMIT_MODE finish score " + hero.GetInfo<int>(PacObjInfo.SCORE) + " total score 5 rank " + rank + " kills 0", log);
			// The hero died most: the death medal (the fifth), and its three deaths; it was alive the round's 120 s.
			Assert.Contains(" deaths 3 ", log);
			// The pattern accepts 120 or 121, which leaves slack for the frames run before the end
			// is seen.
			Assert.Matches(" alive 12[01] ", log);
			// The first four medal flags depend on the play and are left open.
			Assert.Matches("medals [01]{4}1 -> coins 0", log);

			// The grid holds one child beyond its rows, so one row per character in m_charsList
			// shows as childCount - 1.
			Assert.Equal(chars.m_charsList.Count, GameObject.Find(Results + "BalanceScrollView/ViewPort/Grid").transform.childCount - 1);
			Assert.Equal(rank.ToString(), GameObject.Find(Results + "MyItem/rankname").GetComponent<Text>().text);
			Assert.Equal("hero", GameObject.Find(Results + "MyItem/playername").GetComponent<Text>().text);
			// No coins (an answer with no body): the badge without them.
			Assert.Null(GameObject.Find(Results + "MyItem/jinbi_a"));
			Assert.NotNull(GameObject.Find(Results + "MyItem/jinbi_b"));
			Image icon = GameObject.Find(Results + "MyItem/Image").GetComponent<Image>();
			// The head icon's sprite is set some frames later, so it is polled before its name is
			// checked.
			Assert.True(EngineHost.RunUntil(() => icon.sprite != null, 5));
			Assert.Equal("head01", icon.sprite.name);

			// Return: the lobby, with the battle's characters, beans and views gone; then a second round.
			Assert.True(EngineHost.Click(Results + "returnLogin"));
			Assert.True(EngineHost.RunUntil(() => Lobby.State() == EGameState.eLobbyState && GameObject.Find(Lobby.Home + "Start") != null, 10));
			Assert.Empty(chars.m_dicChar);
			Assert.Empty(Singleton<BeanManager>.GetInstance().m_dicBean);
			Assert.Null(GameObject.Find("UI_Root/depth1/Zhandou"));
			Lobby.Battle("Cross", "Start");
			// The second round fills the emptied character dictionary again with five characters.
			Assert.Equal(5, chars.m_dicChar.Count);
			Assert.True(chars.m_mainRole.activeInHierarchy);
			// The clock restarted: the first round's shifted m_StartTime is not carried over.
			Assert.True(mode.GetLeftTime() > 100);
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	[Fact]
	public void TheSurvivalModeEndsWithTheHerosDeathThenPlaysAgainInTheSameMode()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "StartSurvival");
			GameModeManager mode = SingletonComponent<GameModeManager>.GetInstance();
			CharManager chars = SingletonComponent<CharManager>.GetInstance();
			GameObject hero = chars.m_mainRole;
			GameObject ai = chars.m_dicChar.Values.First(c => c != hero);
			// The hero has survived 1.5 s, with no play that could decide the round first.
			mode.m_StartTime -= 1.5f;
			string log = Lobby.Logged(() =>
			{
				// Damage equal to the full HP kills the hero, and the AI is passed as the one that
				// dealt it.
				hero.GetComponent<DeadComponent>().Damage(hero.GetComponent<PacObjInfo>().GetInfo<int>(PacObjInfo.HP), ai);
				Assert.True(EngineHost.RunUntil(() => GameObject.Find(Survival + "MyItem") != null, 10));
			});

			Assert.Contains("result mode BT_UNLIMIT_MODE", log);
			// Two-digit minutes, then seconds that are 01 or 02: the 1.5 s moved plus the frames
			// run before the death.
			Assert.Matches("^00分0[12]秒$", GameObject.Find(Survival + "MyItem/SurvivalTimeTxt").GetComponent<Text>().text);
			Assert.Equal("0", GameObject.Find(Survival + "MyItem/KillPersonNumTxt").GetComponent<Text>().text);
			Assert.Equal(hero.GetComponent<PacObjInfo>().GetInfo<int>(PacObjInfo.SCORETOTAL).ToString(), GameObject.Find(Survival + "MyItem/TotalScoreTxt").GetComponent<Text>().text);

			// Play again: a new round of the same mode, with a new hero.
			Assert.True(EngineHost.Click(Survival + "returnLogin (1)"));
			// Waiting for a different mainRole object shows that a new hero was created, not the
			// old one revived.
			Assert.True(EngineHost.RunUntil(() => chars.m_mainRole != null && chars.m_mainRole != hero && GameObject.Find(Lobby.Hud + "Time") != null, 10));
			Assert.Equal(EGameState.ePlayState, Lobby.State());
			Assert.Null(GameObject.Find(Survival + "MyItem"));
			// Mode id 2 is still set, so "again" kept the survival mode.
			Assert.Equal(2, mode.m_GameModeTID);
			Assert.True(mode.enabled);
			Assert.True(chars.m_mainRole.activeInHierarchy);
			Assert.True(mode.GetLeftTime() < 2);
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	[Fact]
	public void EscapeOpensTheQuitDialogAndItsConfirmSendsTheLeaveStatisticThenEntersTheLobby()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "Start");
			// A full second of play gives the leave statistic its lower bound of 1000 ms.
			EngineHost.Run(1);
			EngineHost.KeyDown(KeyCode.Escape);
			Assert.True(EngineHost.RunUntil(() => GameObject.Find(Lobby.Hud + "Quit") != null, 2));
			// Cancel closes the dialog and the round goes on.
			Assert.True(EngineHost.Click(Lobby.Hud + "Quit/Cancel"));
			Assert.Null(GameObject.Find(Lobby.Hud + "Quit"));
			Assert.Equal(EGameState.ePlayState, Lobby.State());

			EngineHost.KeyDown(KeyCode.Escape);
			Assert.True(EngineHost.RunUntil(() => GameObject.Find(Lobby.Hud + "Quit") != null, 2));
			string log = Lobby.Logged(() =>
			{
				Assert.True(EngineHost.Click(Lobby.Hud + "Quit/Confirm"));
				Assert.True(EngineHost.RunUntil(() => Lobby.State() == EGameState.eLobbyState && GameObject.Find(Lobby.Home + "Start") != null, 10));
				// The extra half second lets the statistic's log line arrive before the capture
				// ends.
				EngineHost.Run(0.5f);
			});
			// The time played, in milliseconds.
			int played = int.Parse(System.Text.RegularExpressions.Regex.Match(log, "client statistic ST_LEAVE_BATTLE value (\\d+)").Groups[1].Value);
			Assert.InRange(played, 1000, 10000);
			Assert.Empty(SingletonComponent<CharManager>.GetInstance().m_dicChar);
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	[Fact]
	public void ADropMidRoundKeepsTheBattleAndAfterTheLoginResendsWhatWasSentMeanwhile()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "Start");
			CharManager chars = SingletonComponent<CharManager>.GetInstance();
			PacManOffLineManager offLine = SingletonComponent<PacManOffLineManager>.GetInstance();
			GameObject hero = chars.m_mainRole;
			ulong user = Singleton<LuaManager>.GetInstance().GetUInt64Value("PacManUserId");
			// A heartbeat every half second: the drop is seen after two without an answer.
			SingletonComponent<HeartController>.GetInstance().timeLag = 0.5f;
			// Disposing the server makes the heartbeats go unanswered, which is how the drop is
			// detected.
			server.Dispose();
			Assert.True(EngineHost.RunUntil(() => Lobby.State() == EGameState.eReConnectionState && GameObject.Find("UI_Root/depth5/duanxian") != null, 10));
			Assert.True(offLine.PlayStop);
			Assert.False(offLine.Line);

			// Sent while the gate is down: a statistic, and a gate login (a no-resend id).
			SocketMgr sockets = Singleton<SocketMgr>.GetInstance();
			// Both requests are queued while no gate is up; only the statistic (1003) is expected
			// to reach the new server.
			sockets.Request("GateServer", new gamesvr.CliStatisticForClientReq { stype = common.STATISTIC_TYPE.ST_STICK_TYPE, value = 7 }, 1003, user);
			sockets.Request("GateServer", new common.NullReq(), 1001, user);
			string log = Lobby.Logged(() =>
			{
				// Reassigning server makes the finally block dispose the new instance.
				server = StandIn.Server.Start(Application.dataPath + "/ServerSettings.json", Path.GetTempPath());
				Assert.True(EngineHost.RunUntil(() => Lobby.State() == EGameState.ePlayState && GameObject.Find("UI_Root/depth5/duanxian") == null, 20));
				EngineHost.Run(0.5f);
			});

			Assert.Contains("login account", log);
			Assert.Contains("start battle mode BT_LIMIT_MODE", log);
			Assert.Contains("client statistic ST_STICK_TYPE value 7", log);
			// A single "cli login" shows that the queued gate login was not resent alongside the
			// reconnection's own login.
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "cli login"));
			// The battle was kept: the same hero, the round's clock going on.
			Assert.Same(hero, chars.m_mainRole);
			Assert.True(offLine.Line);
			Assert.False(offLine.PlayStop);
			Assert.NotNull(GameObject.Find(Lobby.Hud + "Time"));
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	// The battle music and the round's sounds are made through AudioManager, unless the lobby's
	// switch of their kind is off.
	[Fact]
	public void TheLobbysSwitchesSilenceTheBattlesMusicAndSounds()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			// Music counts as playing only while AudioManager holds an active object for sound
			// 10002's file.
			Func<bool> music = () =>
			{
				GameObject played = Singleton<AudioManager>.GetInstance().GetAudioGameObj(ConfigManager.GetConfig().sound(10002).file);
				return played != null && played.activeInHierarchy;
			};
			Action heroDies = () =>
			{
				GameObject hero = SingletonComponent<CharManager>.GetInstance().m_mainRole;
				hero.GetComponent<DeadComponent>().Damage(hero.GetComponent<PacObjInfo>().GetInfo<int>(PacObjInfo.HP), null);
			};
			Lobby.Battle("Cross", "Start");
			Assert.True(music());
			heroDies();
			Assert.NotNull(GameObject.Find("audio/death"));

			EngineHost.KeyDown(KeyCode.Escape);
			// Clicking inside RunUntil retries until the quit dialog exists and the confirm
			// succeeds.
			Assert.True(EngineHost.RunUntil(() => EngineHost.Click(Lobby.Hud + "Quit/Confirm"), 2));
			Assert.True(EngineHost.RunUntil(() => GameObject.Find(Lobby.Home + "Music") != null, 10));
			// Leaving the battle stops its music.
			Assert.False(music());
			Assert.True(EngineHost.Click(Lobby.Home + "Music"));
			Assert.True(EngineHost.Click(Lobby.Home + "Sound"));
			Assert.Equal("Music: off", GameObject.Find(Lobby.Home + "Music/Text").GetComponent<Text>().text);
			// The sound switch is stored in PlayerPrefs as "close" when off.
			Assert.Equal("close", PlayerPrefs.GetString("isSoundOn"));

			Lobby.Battle("Cross", "Start");
			Assert.False(music());
			// A hero eaten at the start comes back three seconds later, so after 3.5 s the death
			// below is a fresh one.
			EngineHost.Run(3.5f);
			heroDies();
			// With sounds switched off, no death sound object is made.
			Assert.Null(GameObject.Find("audio/death"));
		}
		finally
		{
			Lobby.Leave(server);
		}
	}
}
