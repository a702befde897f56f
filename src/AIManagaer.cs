/*
 * Spawns the AI opponents for the current map and hands out think turns. Start collects the NPC
 * configs eligible for AI, weighted by airandom, and reads the numbered aiid/airate property pairs
 * of the active aitype config by reflection. It sums the rates per AI parameter ID and divides the
 * map's robotquantity among those IDs in proportion. For each robot it draws an NPC by weight and
 * calls CreateAI, which places the character on a random cell and copies its tuning values into
 * PacObjInfo. AddAI and Update form a FIFO queue that releases one queued AIComponent per Update
 * call.
 */
using Configs;
using Pro;
using RSG;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AIManagaer : Singleton<AIManagaer>
{
	public Queue<AIComponent> m_queueAC = new Queue<AIComponent>();

	public void Start()
	{
		MapManager mm = MapManager.Instance;

		AllConfigs config = ConfigManager.GetConfig();

		List<npcConfig> npcList = new List<npcConfig>();
        int npcTotal = 0;

		// filter CanNPC
		config.npc((npc) =>
		{
			// Only NPCs with atk 1 and a nonzero airandom qualify; npcTotal sums their weights and
			// is the range of the weighted draw below.
			if (npc.atk == 1 && npc.airandom != 0)
            {
                npcList.Add(npc);
                npcTotal += npc.airandom;
            }
            return false;
		});
		// The order does not change any NPC's chance, because each one still gets a band as wide
		// as its own weight.
		npcList.Sort((a, b) => a.airandom - b.airandom);
        
		if (npcList.Count == 0) return;

        // metatable reflection
		System.Type T = typeof(aitypeConfig);
		List<FieldInfo> fs = new List<FieldInfo>();

		int i = 1;
        // Probes aiid1/airate1, then aiid2/airate2 and so on, and stops at the first index where
        // either property is missing, so a gap in the numbering ends the list.
        for (;;)
		{
			FieldInfo f;
			f.AiId = T.GetProperty("aiid" + i);
			f.AiRate = T.GetProperty("airate" + i);
			if (f.AiId != null && f.AiRate != null)
			{
				fs.Add(f);
				i++;
			}
			else
			{
				break;
			}
		}

		battlecapterConfig bcConfig = config.battlecapter(mm.ID);

		aitypeConfig aiType = config.aitype(SingletonComponent<GameModeManager>.Instance.m_iAIId);

		// aggregate
		Dictionary<int, int> kv = new Dictionary<int, int>();
		foreach (FieldInfo f in fs)
		{
            int key = (int)(f.AiId.GetValue(aiType, null));
            int val = (int)(f.AiRate.GetValue(aiType, null));

			int o;
			// Repeated AI IDs add their rates together; a first entry with rate 0 is not stored,
			// so that ID gets no robots.
			if (kv.TryGetValue(key, out o))
				kv[key] = o + val;
			else if (val != 0)
				kv[key] = val;
		}

		// create AI
		int robotquantity = bcConfig.robotquantity;
		int aiRateTotal = Enumerable.Sum(kv.Select(pair=>pair.Value));

		foreach (KeyValuePair<int, int> pair in kv)
		{
			// Integer division truncates: with 10 robots and rates 3 and 4 (total 7), the counts
			// are 30/7=4 and 40/7=5, so 9 robots are made.
			int aiCount = pair.Value * robotquantity / aiRateTotal;
			for (int j = 0; j < aiCount; j++)
			{
				int sum = 0;
				// Weighted pick: each NPC owns the band [sum, sum+rate). With sorted weights 2 and
				// 5, ran 0–1 picks the first and 2–6 the second.
				int ran = Random.Range(0, npcTotal);
				int k = 0;
				for (; k < npcList.Count; k++)
				{
					int rate = npcList[k].airandom;
					if (sum <= ran && ran < sum + rate)
						break;
					sum += rate;
				}
				CreateAI(pair.Key, npcList[k].id);
			}
		}
		
	}

	public void CreateAI(int aiParamID, int npcID)
	{
		ulong id = ObjType.Instance.GetTypeCanUseID(EObjType.ePlayer);

		aiparameterConfig config = ConfigManager.GetConfig().aiparameter(aiParamID);

		// Without a parameter config no character is created, and the ID fetched above goes
		// unused.
		if (config == null)
		{
			return;
		}

		GameObject aiRole = SingletonComponent<CharManager>.Instance.CreateAI(id, npcID);

		Pacman.Position position = MapManager.Instance.m_pacmanState.RandomPosition();
		aiRole.GetComponent<AIMoveComponent>().SetPosition(position);

        PacObjInfo roleInfo = aiRole.GetComponent<PacObjInfo>();
        // These string keys must match the spellings used wherever the values are read back,
        // initangerrage included.
        roleInfo.SetInfo("check.possibility", config.checkposibility);
        roleInfo.SetInfo("check.range", config.checkrange);
        roleInfo.SetInfo("hero.possibility", config.heroposibility);
        roleInfo.SetInfo("bigbean.possibility", config.bigbeanposibility);
        roleInfo.SetInfo("bigbean.range", config.bigbeanrange);
        roleInfo.SetInfo("bigbean.limit", config.bigbeanlimit);
        roleInfo.SetInfo("bigbean.delta", config.bigbeandelta);
        roleInfo.SetInfo("hold.possibility", config.holdposibility);
        roleInfo.SetInfo("hold.range", config.holdrange);
        roleInfo.SetInfo("npc.possibility", config.npcposibility);
        roleInfo.SetInfo("npc.range", config.npcrange);
        roleInfo.SetInfo("move2hero.duration", config.m2hduration);
        roleInfo.SetInfo("move2hero.range", config.m2hrange);
        roleInfo.SetInfo("move.range", config.moverange);
		roleInfo.SetInfo("initangerrage", config.initangerrate);
        roleInfo.SetInfo("deadangerrate", config.deadangerrate);
    }

	public void AddAI(AIComponent ac)
	{
		// The flag stops a component being queued twice; Update clears it when the component is
		// dequeued.
		if (ac.m_bQueue) return;

		m_queueAC.Enqueue(ac);
		ac.m_bQueue = true;
	}

	/// <summary>
	/// Only one component is released per call, however long the queue is, so the Nth entry waits N
	/// calls.
	/// </summary>
	public void Update(float time)
	{
		if (m_queueAC.Count > 0)
		{
			AIComponent ac = m_queueAC.Dequeue();
            // Null entries are dropped without releasing anything.
            if (null != ac)
            {
                ac.m_bQueue = false;
                ac.m_bThink = true;
            }
		}
	}

	public void End()
	{
		m_queueAC.Clear();
	}


	/// <summary>
	/// Returns the same 0.03 s interval that AIComponent hard-codes, whatever object is passed.
	/// </summary>
	public float GetThinkTime(GameObject obj)
	{
		return 0.03f;
	}

	/// <summary>
	/// Holds the aiidN and airateN properties for one index N.
	/// </summary>
	struct FieldInfo
	{
		public System.Reflection.PropertyInfo AiId;
		public System.Reflection.PropertyInfo AiRate;
	}
}
