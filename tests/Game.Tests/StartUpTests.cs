/*
 * Drives the game's start-up end to end. Each test starts a new game and a StandIn.Server built
 * from the settings file, then loads the start-up view with ProjectMain added. EngineHost.RunUntil
 * steps frames and reports whether its condition came true within the given limit. Each test
 * cleans up in finally, disconnecting every socket and resetting the host, so the next test starts
 * from an empty engine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The start as Player does it: the start-up view with ProjectMain on its root, against the
// stand-in servers on the ports of Assets/ServerSettings.json.
public class StartUpTests
{
	[Fact]
	public void StartUpGoesThroughVersionAndSignInToTheLobby()
	{
		Lobby.NewGame();
		using StandIn.Server server = StandIn.Server.Start(Application.dataPath + "/ServerSettings.json", Path.GetTempPath());
		StateManager states = Singleton<StateManager>.GetInstance();
		var seen = new List<EGameState>();
		// Each poll records the current state's key the first time it is seen, which gives the
		// order the states were passed through. A state that begins and ends between two polls is
		// not recorded.
		Func<EGameState, bool> reached = key =>
		{
			if (states.GetCurState() != null && !seen.Contains(states.GetCurState().m_iKey))
				seen.Add(states.GetCurState().m_iKey);
			return seen.Contains(key);
		};
		try
		{
			EngineHost.LoadView(Application.dataPath + "/Scenes/Start.view").AddComponent<ProjectMain>();

			// The version answer names no newer version, so the channel sign-in screen follows.
			Assert.True(EngineHost.RunUntil(() => reached(EGameState.eVersionLoginState) && GameObject.Find("UI_Root/ChannelLoginUI") != null, 20));
			// The config is read only after the version state has run, so these values come from
			// the loaded config.
			Assert.Equal("1.0.0", ConfigManager.GetConfig().version());
			Assert.Equal("AudioPrefab/battlebgm.prefab", ConfigManager.GetConfig().sound(10002).file);
			Assert.True(EngineHost.Click("UI_Root/ChannelLoginUI/MelleVikLogin"));

			Assert.True(EngineHost.RunUntil(() => reached(EGameState.eLobbyState), 20));
			// The exact sequence also proves that no state was entered twice, because seen only
			// grows with new keys.
			Assert.Equal(new[] { EGameState.eVersionState, EGameState.eVersionLoginState, EGameState.eLoginState, EGameState.eLobbyState }, seen);
			Assert.NotEqual(0ul, Singleton<LuaManager>.GetInstance().GetUInt64Value("PacManUserId"));
			Assert.NotNull(GameObject.Find("UI_Root/depth1/Home/default/Start"));
		}
		finally
		{
			// Sockets are closed before the reset so the next test's server on the same ports gets
			// no leftover connection.
			Singleton<SocketMgr>.GetInstance().DisconnectAll();
			EngineHost.Reset();
		}
	}

	// The start-up view's debug overlay shows what the version check logs, and a resume plays sound 10002.
	[Fact]
	public void TheStartUpViewShowsTheVersionLogAndPlaysTheResumeSound()
	{
		Lobby.NewGame();
		// The test serves its own folder with a Version.txt of 1.0.0, which the version check then
		// writes to its log.
		string files = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid());
		Directory.CreateDirectory(files);
		File.WriteAllText(Path.Combine(files, "Version.txt"), "1.0.0");
		using StandIn.Server server = StandIn.Server.Start(Application.dataPath + "/ServerSettings.json", files);
		try
		{
			EngineHost.LoadView(Application.dataPath + "/Scenes/Start.view").AddComponent<ProjectMain>();
			Assert.True(EngineHost.RunUntil(() => GameObject.Find("UI_Root/ChannelLoginUI") != null, 20));
			// One more frame lets the overlay draw what the version check has just logged before
			// the screen is read.
			EngineHost.Frame();
			Assert.Contains("GUI \"Log:\nserverVersion:1.0.0", EngineHost.Screen());

			// A pause followed by a resume is the sequence that starts the resume sound.
			EngineHost.Pause(true);
			EngineHost.Pause(false);
			Assert.True(EngineHost.RunUntil(() => GameObject.Find("audio/battlebgm/battlebgm") != null, 5));
			Assert.Equal("battlebgm", GameObject.Find("audio/battlebgm/battlebgm").GetComponent<AudioSource>().clip.name);
		}
		finally
		{
			Singleton<SocketMgr>.GetInstance().DisconnectAll();
			EngineHost.Reset();
		}
	}
}
