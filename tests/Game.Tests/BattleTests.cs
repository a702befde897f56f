using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The offline battle, entered from the lobby as the user does.
public class BattleTests
{
	static Pacman.Position Cell(GameObject go) => go.GetComponent<PacObjInfo>().GetInfo(PacObjInfo.POSITION, new Pacman.Position(-1, -1));

	[Fact]
	public void TheTimeModeLoadsThenItsAIsMoveAndEatAndTheHudShowsRanksAndTime()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "Start");
			Transform loading = GameObject.Find("UI_Root/depth5").transform.Find("Loading");
			Assert.False(loading.gameObject.activeSelf);
			Assert.Equal(1f, loading.Find("Slider").GetComponent<Slider>().value);

			CharManager chars = SingletonComponent<CharManager>.GetInstance();
			List<GameObject> ais = chars.m_dicChar.Values.Where(c => c != chars.m_mainRole).ToList();
			Assert.Equal(ConfigManager.GetConfig().battlecapter(1001).robotquantity, ais.Count);
			Assert.NotEmpty(Singleton<BeanManager>.GetInstance().m_dicBean);
			var start = ais.Select(Cell).ToList();
			string time = GameObject.Find(Lobby.Hud + "Time").GetComponent<Text>().text;
			bool synced = false;
			Singleton<MsgMgr>.GetInstance().RegMsgCall((int)gamesvr.gamesvr_message_cmd.cli_battle_info_synchr_cmd, (cmd, err, buf) => synced = true);

			var moved = new HashSet<GameObject>();
			EngineHost.RunUntil(() => { moved.UnionWith(ais.Where((c, i) => !Cell(c).Equals(start[i]))); return false; }, 5);

			// Some AI left its start cell in the 5 s, and each one that never did is one that was eaten and is not back yet (three seconds later).
			Assert.NotEmpty(moved);
			Assert.All(ais.Except(moved), c => Assert.False(c.activeSelf));
			Assert.NotEqual(time, GameObject.Find(Lobby.Hud + "Time").GetComponent<Text>().text);
			Assert.Equal("1", GameObject.Find(Lobby.Hud + "Rank/Row1/Rank").GetComponent<Text>().text);
			// Someone has eaten, as the HUD's ranks show (the play is random: it may take a few seconds more).
			Assert.True(EngineHost.RunUntil(() => GameObject.Find(Lobby.Hud + "Rank/Row1/Score").GetComponent<Text>().text != "0", 10));
			// The score sync goes at most every ten seconds, answered under its own id.
			Assert.True(EngineHost.RunUntil(() => synced, 11));
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	// Each control type chosen in the lobby is the one the HUD shows, and an "up" through it turns
	// the hero, which then walks up its column of the grid.
	[Theory]
	[InlineData("Cross", "CrossControl")]
	[InlineData("Sliding", "SlidingControl")]
	[InlineData("Rocker", "RockerControl")]
	public void AnUpThroughTheChosenControlTurnsTheHeroUpTheGrid(string control, string root)
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle(control, "Start");
			foreach (string other in new[] { "CrossControl", "SlidingControl", "RockerControl" })
				Assert.Equal(other == root, GameObject.Find(Lobby.Hud + other) != null);
			GameObject hero = SingletonComponent<CharManager>.GetInstance().m_mainRole;
			PacObjInfo info = hero.GetComponent<PacObjInfo>();
			info.SetInfo(PacObjInfo.GODMODE, true);
			// An AI may have eaten it at the start: it comes back three seconds later.
			Assert.True(EngineHost.RunUntil(() => hero.activeSelf, 5));
			// (4, 4): open up, down, left and right.
			hero.GetComponent<ControllerMoveCompnent>().SetPosition(new Pacman.Position(4, 4));

			if (control == "Cross")
				Assert.True(EngineHost.Click(Lobby.Hud + "CrossControl/Up"));
			else
				EngineHost.Swipe(900, 100, 0, 100);
			EngineHost.Run(0.6f);

			Assert.Equal(CharManager.Up, info.GetInfo<string>(PacObjInfo.ANIMATIONRECTION));
			Assert.Equal(4, Cell(hero).X);
			Assert.True(Cell(hero).Y < 4);
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	static void Place(GameObject c, int x, int y)
	{
		if (c.GetComponent<AIMoveComponent>() != null)
			c.GetComponent<AIMoveComponent>().SetPosition(new Pacman.Position(x, y));
		else
			c.GetComponent<ControllerMoveCompnent>().SetPosition(new Pacman.Position(x, y));
	}

	// The AI's behaviour nodes read the keys AIManagaer writes from the AI config, see the other
	// characters around them, and walk through each cell of their path; the bean refresh puts
	// each bean on a cell of its own.
	[Fact]
	public void TheAIsNodesStepsAndTheBeanRefreshKeepTheirRules()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "Start");
			CharManager chars = SingletonComponent<CharManager>.GetInstance();
			GameObject hero = chars.m_mainRole;
			// The cases move the characters themselves: their own movers and thinking stop.
			foreach (GameObject c in chars.m_dicChar.Values)
				foreach (MonoBehaviour m in c.GetComponents<MonoBehaviour>())
					if (m is AIComponent || m is AIMoveComponent || m is ControllerMoveCompnent)
						m.enabled = false;
			List<GameObject> ais = chars.m_dicChar.Values.Where(c => c != hero).ToList();
			GameObject a = ais[0], b = ais[1];
			PacObjInfo info = a.GetComponent<PacObjInfo>();
			var tree = new BehaviorTree(a.GetComponent<AIComponent>());
			Place(hero, 13, 3);
			Place(a, 4, 3);
			Place(b, 6, 3);
			Place(ais[2], 18, 17);
			Place(ais[3], 1, 17);

			// Another AI two cells away is hunted.
			info.SetInfo("npc.possibility", 1f);
			Assert.True(new BhCheckNPCNode("npc").Do(tree));
			Assert.Equal(b.GetComponent<PacObjInfo>().GetInfo<ulong>(PacObjInfo.ID), info.GetInfo<ulong>(PacObjInfo.AIDEST));

			// The hero nine cells away is beyond the configured range of 8: the AI walks to it.
			Assert.Equal(8, info.GetInfo<int>("move2hero.range"));
			info.SetInfo(PacObjInfo.AISTATE, string.Empty);
			Assert.True(new BhMoveToHero().Do(tree));
			Assert.Equal("move2hero", info.GetInfo<string>(PacObjInfo.AISTATE));

			// A wander goes as far as the configured range of 8 (more than the default of 5).
			Place(a, 9, 9);
			AIMoveComponent mover = a.GetComponent<AIMoveComponent>();
			int farthest = 0;
			for (int i = 0; i < 40; i++)
			{
				info.SetInfo(PacObjInfo.AISTATE, string.Empty);
				Assert.True(new BhMoveNode().Do(tree));
				Pacman.Position to = mover.m_ListPosition[mover.effPosition - 1];
				farthest = System.Math.Max(farthest, System.Math.Max(System.Math.Abs(to.X - 9), System.Math.Abs(to.Y - 9)));
			}
			Assert.True(farthest > 6, "farthest wander " + farthest);

			// Along a path that turns at (4, 3), the AI comes within one frame's step of the corner.
			Place(a, 1, 3);
			var path = new[] { new Pacman.Position(1, 3), new Pacman.Position(2, 3), new Pacman.Position(3, 3), new Pacman.Position(4, 3), new Pacman.Position(4, 4), new Pacman.Position(4, 5) };
			path.CopyTo(mover.m_ListPosition, 0);
			mover.StartMove(path.Length);
			mover.enabled = true;
			float nearest = float.MaxValue, step = 0;
			Vector3 last = a.transform.position;
			Assert.True(EngineHost.RunUntil(() =>
			{
				Vector3 p = a.transform.position;
				step = System.Math.Max(step, (p - last).magnitude);
				last = p;
				nearest = System.Math.Min(nearest, new Vector2(p.x - 4, -p.z - 3).magnitude);
				return Cell(a).Equals(new Pacman.Position(4, 5));
			}, 5));
			Assert.True(nearest <= step, "nearest " + nearest + " step " + step);

			// A big bean nearer the AI than the weak hero is the AI's to take; one nearer the hero is given up.
			Pacman.PacmanState state = MapManager.GetInstance().m_pacmanState;
			foreach (var bean in Singleton<BeanManager>.GetInstance().m_dicBean.ToList())
			{
				state.DeleteItem(bean.Key);
				Singleton<BeanManager>.GetInstance().RemoveBean(bean.Value);
			}
			int big = 0;
			Assert.True(ConfigManager.GetConfig().widget(w => (big = w.id) != 0 && w.skillid != 0));
			hero.GetComponent<PacObjInfo>().SetInfo(PacObjInfo.ATTACK, 100);
			Place(a, 5, 17);
			Place(hero, 9, 17);
			info.SetInfo("bigbean.possibility", 1f);
			info.SetInfo("bigbean.range", 8);
			info.SetInfo("bigbean.limit", 5f);
			info.SetInfo("bigbean.delta", 0.5f);
			foreach (int x in new[] { 6, 8 })
			{
				GameObject bigBean = Singleton<BeanManager>.GetInstance().CreateBean(big, new Pacman.Position(x, 17));
				info.SetInfo(PacObjInfo.AISTATE, string.Empty);
				Assert.Equal(x == 6, new BhCheckBigBeanNode("bigbean").Do(tree));
				state.DeleteItem(bigBean.GetComponent<PacObjInfo>().GetInfo<ulong>(PacObjInfo.ID));
				Singleton<BeanManager>.GetInstance().RemoveBean(bigBean);
			}

			// An AI with a high score that dies in a corner drops as many beans as there are cells around it, and its death goes on.
			GameObject rich = ais[3];
			rich.GetComponent<PacObjInfo>().SetInfo(PacObjInfo.SCORE, 30000);
			rich.GetComponent<DeadComponent>().Damage(rich.GetComponent<PacObjInfo>().GetInfo<int>(PacObjInfo.HP), null);
			Assert.True(rich.GetComponent<PacObjInfo>().GetInfo<bool>(PacObjInfo.DEAD));
			Assert.NotEmpty(Singleton<BeanManager>.GetInstance().m_dicBean);

			// Twenty refreshes over twenty cells, each placing seventeen beans: never two on a cell.
			var cells = Enumerable.Range(1, 18).Select(x => new Pacman.Position(x, 17)).Concat(new[] { new Pacman.Position(1, 16), new Pacman.Position(18, 16) }).ToArray();
			var refresh = new BeanRefreshResolution.BeanRefreshInfo { m_beanIDList = new List<int> { 1001 }, m_beanCount = new List<int> { 17 } };
			BeanManager beans = Singleton<BeanManager>.GetInstance();
			for (int i = 0; i < 20; i++)
			{
				var before = new HashSet<ulong>(beans.m_dicBean.Keys);
				new BeanRefreshResolution().CreateRandomBean(cells, cells.Length, refresh);
				var placed = beans.m_dicBean.Where(kv => !before.Contains(kv.Key)).Select(kv => kv.Value.transform.position).ToList();
				Assert.Equal(17, placed.Count);
				Assert.Equal(17, placed.Distinct().Count());
				foreach (GameObject bean in beans.m_dicBean.Where(kv => !before.Contains(kv.Key)).Select(kv => kv.Value).ToList())
					beans.RemoveBean(bean);
			}
			// A second kind once the cells are used up places nothing more.
			var known = new HashSet<ulong>(beans.m_dicBean.Keys);
			refresh.m_beanIDList.Add(1001);
			refresh.m_beanCount.Add(17);
			new BeanRefreshResolution().CreateRandomBean(cells, cells.Length, refresh);
			var all = beans.m_dicBean.Where(kv => !known.Contains(kv.Key)).Select(kv => kv.Value.transform.position).ToList();
			Assert.Equal(17, all.Count);
			Assert.Equal(17, all.Distinct().Count());
		}
		finally
		{
			Lobby.Leave(server);
		}
	}
}
