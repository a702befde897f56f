using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// A fresh game as Player starts it (the start-up view with ProjectMain), signed in through the
// channel login to the lobby against the stand-in servers; the battle tests start from here.
static class Lobby
{
	public const string Home = "UI_Root/depth1/Home/default/";
	public const string Hud = "UI_Root/depth1/Zhandou/default/";

	/// <summary>What a new process would start with: no objects, no plain singletons, the first values of the statics.</summary>
	public static void NewGame()
	{
		EngineHost.Reset();
		// Each new game queues a receive loop that never ends on the pool (the game starts once, this run many times): one more thread keeps the pool from waiting to grow.
		ThreadPool.GetMinThreads(out int workers, out int ports);
		ThreadPool.SetMinThreads(workers + 1, ports);
		foreach (Type t in typeof(GameMain).Assembly.GetTypes())
		{
			if (!t.IsClass || t.IsAbstract || t.ContainsGenericParameters || t.GetConstructor(Type.EmptyTypes) == null)
				continue;
			FieldInfo instance = typeof(Singleton<>).MakeGenericType(t).GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static);
			if (instance.GetValue(null) != null)
				instance.SetValue(null, null);
		}
		PreLoad.s_bLoaded = PreLoad.s_bStarted = false;
		FieldInfo luaIds = typeof(PbManager).GetField("s_setLuaPb", BindingFlags.NonPublic | BindingFlags.Static);
		luaIds.FieldType.GetMethod("Clear").Invoke(luaIds.GetValue(null), null);
		DebugComponent.s_LogText = "Log:";
		EngineHost.SetPaths(null, Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid()));
		LuaConst.luaDir = Application.dataPath + "/LuaFramework/Lua";
	}

	public static StandIn.Server Enter()
	{
		NewGame();
		StandIn.Server server = StandIn.Server.Start(Application.dataPath + "/ServerSettings.json", Path.GetTempPath());
		EngineHost.LoadView(Application.dataPath + "/Scenes/Start.view").AddComponent<ProjectMain>();
		Assert.True(EngineHost.RunUntil(() => EngineHost.Click("UI_Root/ChannelLoginUI/MelleVikLogin"), 20));
		Assert.True(EngineHost.RunUntil(() => State() == EGameState.eLobbyState && GameObject.Find(Home + "Start") != null, 20));
		return server;
	}

	/// <summary>Clicks a lobby control (the control type, then a start button) and waits for the battle's first frames.</summary>
	public static void Battle(string control, string start)
	{
		Assert.True(EngineHost.Click(Home + control));
		Assert.True(EngineHost.Click(Home + start));
		Assert.True(EngineHost.RunUntil(() => State() == EGameState.ePlayState && GameObject.Find(Hud + "Time") != null, 20));
		EngineHost.Frame();
	}

	public static EGameState State()
	{
		BaseState state = Singleton<StateManager>.GetInstance().GetCurState();
		return state == null ? (EGameState)(-1) : state.m_iKey;
	}

	/// <summary>What the stand-in server logs (it writes to the console) while the action runs.</summary>
	public static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(TextWriter.Synchronized(log));
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	public static void Leave(StandIn.Server server)
	{
		Singleton<SocketMgr>.GetInstance().DisconnectAll();
		server.Dispose();
		EngineHost.Reset();
	}
}
