/*
 * Drives the state manager, the timed-try helper, the resource manager and the object info
 * component directly, and checks what each reports. Two small state classes write every In, Update
 * and Out into one shared list, so the transition test compares a single ordered log. The resource
 * test runs its loads through frames of the engine host and resets the host afterwards, even when
 * an assertion fails.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The framework's rules that the states, the AI and the login retries rest on.
public class FrameworkTests
{
	/// <summary>
	/// Logs each callback with its key, so the order of calls across states shows in one list.
	/// </summary>
	class Step : BaseState
	{
		readonly List<string> m_log;
		public Step(EGameState key, List<string> log) { m_iKey = key; m_log = log; }
		public override void In() { m_log.Add("in " + m_iKey); }
		public override void Out() { m_log.Add("out " + m_iKey); }
		public override void Update(float time) { m_log.Add("update " + m_iKey); }
	}

	/// <summary>
	/// Transition that runs between the lobby state and the play state, logging each of its phases.
	/// </summary>
	class Produce : BaseStateProduce
	{
		readonly List<string> m_log;
		public int m_iFrames = 2;
		/// <summary>
		/// Called at the end of Out, which lets the test ask for a new state while the transition
		/// is still closing.
		/// </summary>
		public System.Action m_onOut;
		public Produce(List<string> log) { m_log = log; }
		public override void In() { m_log.Add("produce in"); }
		/// <summary>
		/// Finishes on the update that brings m_iFrames down to zero. With the default of 2, the
		/// first Update returns false and the second returns true.
		/// </summary>
		public override bool Update(float deltaTime) { m_log.Add("produce"); return --m_iFrames == 0; }
		public override void Out() { m_log.Add("produce out"); if (m_onOut != null) m_onOut(); }
	}

	[Fact]
	public void ATransitionProduceRunsBetweenOutAndInAndChangesAskedMeanwhileFollow()
	{
		var log = new List<string>();
		var states = new StateManager();
		states.RegistState(new Step(EGameState.eLobbyState, log));
		states.RegistState(new Step(EGameState.ePlayState, log));
		states.RegistState(new Step(EGameState.eReConnectionState, log));
		var produce = new Produce(log);
		produce.m_onOut = () => states.ChangeToState(EGameState.eReConnectionState);
		states.RegistStateProduce(EGameState.eLobbyState, EGameState.ePlayState, produce);

		states.ChangeToState(EGameState.eLobbyState);
		states.Update(0);
		states.ChangeToState(EGameState.ePlayState);
		// The current state already reports the target while the transition still has frames left
		// to run.
		Assert.Equal(EGameState.ePlayState, states.GetCurState().m_iKey);
		// The first two updates each run the transition once. The second finishes it and runs its
		// Out, which asks for eReConnectionState. The manager then enters ePlayState and at once
		// leaves it for the asked state. The third update reaches eReConnectionState, so
		// ePlayState never logs an update.
		states.Update(0);
		states.Update(0);
		states.Update(0);

		Assert.Equal(new[] { "in eLobbyState", "update eLobbyState", "out eLobbyState", "produce in", "produce", "produce",
			"produce out", "in ePlayState", "out ePlayState", "in eReConnectionState", "update eReConnectionState" }, log);
	}

	[Fact]
	public void TimedTriesReportOneAtOnceThenTheExit()
	{
		var work = new TTSWork();
		bool exit;
		// With a zero first argument and two tries, the first two Update calls each report a try
		// and the third reports the exit.
		work.Init(0, 2);
		Assert.True(work.Update(out exit) && !exit);
		Assert.True(work.Update(out exit) && !exit);
		Assert.True(work.Update(out exit) && exit);
		// With 60000 the first try comes at once. The next one is not yet due when Update is
		// called again straight after, so that call returns false.
		work.Init(60000, 1);
		Assert.True(work.Update(out exit));
		Assert.False(work.Update(out exit));
	}

	// The resource manager answers each load once, to whoever still waits for it, and reports a
	// file whose bundle fails to load rather than waiting for it.
	[Fact]
	public void TheResourceManagerAnswersEachLoadOnce()
	{
		Lobby.NewGame();
		ResourceManager resources = Singleton<ResourceManager>.GetInstance();
		resources.Init();
		try
		{
			LoadComponent waiting = new GameObject("waiting").AddComponent<LoadComponent>();
			LoadComponent now = new GameObject("now").AddComponent<LoadComponent>();
			LoadComponent gone = new GameObject("gone").AddComponent<LoadComponent>();
			LoadComponent first = new GameObject("first").AddComponent<LoadComponent>();
			LoadComponent second = new GameObject("second").AddComponent<LoadComponent>();
			string log = Lobby.Logged(() =>
			{
				// An asynchronous load, then an immediate one of the same file before the next update.
				waiting.Load("AudioPrefab/kill.prefab");
				now.LoadImm("AudioPrefab/kill.prefab");
				// An asynchronous load given up before it arrives.
				gone.Load("AudioPrefab/death.prefab");
				resources.Update();
				gone.Unload();
				// Two sprites of a folder whose bundle is not there.
				first.Load<Sprite>("Missing/a.png");
				second.Load<Sprite>("Missing/b.png");
				Assert.True(EngineHost.RunUntil(() =>
				{
					resources.Update();
					// Each update advances the loads. The loop ends once every tracked reference
					// is LOADED, the missing folder's included.
					return resources.m_dicGameObjectRef.Values.All(r => r.m_eLoadState == LoadState.LOADED);
				}, 5));
				EngineHost.Frame();
			});
			// No asynchronous load is left counted once everything has answered.
			Assert.Equal(0, resources.m_iCurAsyCount);
			Assert.DoesNotContain("Exception", log);
			// Both requesters of the same file got the loaded object as a child named default.
			Assert.NotNull(now.transform.Find("default"));
			Assert.NotNull(waiting.transform.Find("default"));
		}
		finally
		{
			// Reset even on failure, so later tests start without these objects.
			EngineHost.Reset();
		}
	}

	[Fact]
	public void ObjectInfoReadsANumberStoredAsAnotherType()
	{
		InfoComponent info = new GameObject("info").AddComponent<InfoComponent>();
		info.SetInfo(PacObjInfo.SPEEDPLUS, 1);
		info.SetInfo(PacObjInfo.BOOMKILL, 2.0f);
		info.SetInfo(PacObjInfo.AIDEST, new Pacman.Position(3, 4));

		// An int stored is read back as a float, and a float stored is read back as an int.
		Assert.Equal(1.0f, info.GetInfo<float>(PacObjInfo.SPEEDPLUS, 0));
		Assert.Equal(2, info.GetInfo<int>(PacObjInfo.BOOMKILL));
		Assert.Equal(new Pacman.Position(3, 4), info.GetInfo<Pacman.Position>(PacObjInfo.AIDEST));
		// A Position can't be read as a ulong, so the given default 7 comes back.
		Assert.Equal(7UL, info.GetInfo<ulong>(PacObjInfo.AIDEST, 7UL));
		// A key that was never set gives the default.
		Assert.Equal("none", info.GetInfo(PacObjInfo.NAME, "none"));
		Object.DestroyImmediate(info.gameObject);
	}
}
