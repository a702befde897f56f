/*
 * Loads a protobuf-encoded Pro.GameConfig, from a file path or a byte array, and indexes each of
 * its record lists into a per-table dictionary keyed by an integer field of the record. Both
 * initConfigs overloads store the miss callback, deserialize, then hand the result to
 * fillToDictionary, which empties every table before refilling it, so a reload replaces the
 * previous data rather than adding to it. After loading, each table offers three accessors: a
 * keyed lookup that returns null and reports misses to the callback, a has_ check that reports
 * nothing, and a predicate walk that stops at the first record the caller accepts. Any accessor
 * called before a load sees empty tables.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.IO;
namespace Configs
{
	/// <summary>
	/// Predicate for one table's walk overload: it receives one stored record at a time, and
	/// returning true ends the walk early with a result of true. The delegates below follow the
	/// same contract for their own record types.
	/// </summary>
	public delegate bool aiparameterDeleGate(Pro.aiparameterConfig config);
	public delegate bool aitypeDeleGate(Pro.aitypeConfig config);
	public delegate bool battlecapterDeleGate(Pro.battlecapterConfig config);
	public delegate bool boomscoreDeleGate(Pro.boomscoreConfig config);
	public delegate bool effectDeleGate(Pro.effectConfig config);
	public delegate bool energyDeleGate(Pro.energyConfig config);
	public delegate bool expDeleGate(Pro.expConfig config);
	public delegate bool gamemodeDeleGate(Pro.gamemodeConfig config);
	public delegate bool gamesettlementDeleGate(Pro.gamesettlementConfig config);
	public delegate bool headiconDeleGate(Pro.headiconConfig config);
	public delegate bool herogrowupDeleGate(Pro.herogrowupConfig config);
	public delegate bool itemDeleGate(Pro.itemConfig config);
	public delegate bool killmessageDeleGate(Pro.killmessageConfig config);
	public delegate bool landingaddupDeleGate(Pro.landingaddupConfig config);
	public delegate bool npcDeleGate(Pro.npcConfig config);
	public delegate bool randomnameDeleGate(Pro.randomnameConfig config);
	public delegate bool rankinglistDeleGate(Pro.rankinglistConfig config);
	public delegate bool refreshDeleGate(Pro.refreshConfig config);
	public delegate bool refreshinitialDeleGate(Pro.refreshinitialConfig config);
	public delegate bool sharelistDeleGate(Pro.sharelistConfig config);
	public delegate bool sharelrewardDeleGate(Pro.sharelrewardConfig config);
	public delegate bool signinDeleGate(Pro.signinConfig config);
	public delegate bool signinaddupDeleGate(Pro.signinaddupConfig config);
	public delegate bool skillDeleGate(Pro.skillConfig config);
	public delegate bool skincompoundDeleGate(Pro.skincompoundConfig config);
	public delegate bool skinshopDeleGate(Pro.skinshopConfig config);
	public delegate bool soundDeleGate(Pro.soundConfig config);
	public delegate bool widgetDeleGate(Pro.widgetConfig config);
	/// <summary>
	/// Told of each lookup miss: the table name and the id asked for.
	/// </summary>
	public delegate void ErrorGameConfigDeleGate(string table, string id);


	/// <summary>
	/// Holds the loaded tables and the miss callback. One instance can be loaded repeatedly, and
	/// each load discards what the previous one stored.
	/// </summary>
	public class AllConfigs
	{
		/// <summary>
		/// Holds the constructor's placeholder until a load gets past deserialization;
		/// fillToDictionary then overwrites it with the version carried by the data.
		/// </summary>
		string m_version;
		/// <summary>
		/// Each table maps a record's key to the record itself. The dictionaries are created once
		/// in the constructor and afterwards only cleared and refilled, so they are never null.
		/// </summary>
		Dictionary<int, Pro.aiparameterConfig> m_aiparameter;
		Dictionary<int, Pro.aitypeConfig> m_aitype;
		/// <summary>
		/// Unlike the other tables, this one is keyed by the record's mapid field rather than id,
		/// matching how fillToDictionary inserts into it.
		/// </summary>
		Dictionary<int, Pro.battlecapterConfig> m_battlecapter;
		Dictionary<int, Pro.boomscoreConfig> m_boomscore;
		Dictionary<int, Pro.effectConfig> m_effect;
		Dictionary<int, Pro.energyConfig> m_energy;
		Dictionary<int, Pro.expConfig> m_exp;
		Dictionary<int, Pro.gamemodeConfig> m_gamemode;
		Dictionary<int, Pro.gamesettlementConfig> m_gamesettlement;
		Dictionary<int, Pro.headiconConfig> m_headicon;
		Dictionary<int, Pro.herogrowupConfig> m_herogrowup;
		Dictionary<int, Pro.itemConfig> m_item;
		Dictionary<int, Pro.killmessageConfig> m_killmessage;
		Dictionary<int, Pro.landingaddupConfig> m_landingaddup;
		Dictionary<int, Pro.npcConfig> m_npc;
		Dictionary<int, Pro.randomnameConfig> m_randomname;
		Dictionary<int, Pro.rankinglistConfig> m_rankinglist;
		Dictionary<int, Pro.refreshConfig> m_refresh;
		Dictionary<int, Pro.refreshinitialConfig> m_refreshinitial;
		Dictionary<int, Pro.sharelistConfig> m_sharelist;
		Dictionary<int, Pro.sharelrewardConfig> m_sharelreward;
		Dictionary<int, Pro.signinConfig> m_signin;
		Dictionary<int, Pro.signinaddupConfig> m_signinaddup;
		Dictionary<int, Pro.skillConfig> m_skill;
		Dictionary<int, Pro.skincompoundConfig> m_skincompound;
		Dictionary<int, Pro.skinshopConfig> m_skinshop;
		Dictionary<int, Pro.soundConfig> m_sound;
		Dictionary<int, Pro.widgetConfig> m_widget;

		/// <summary>
		/// Called by the keyed lookups on a miss. It can be set directly, but each initConfigs call
		/// overwrites it with its errorCall argument; passing null there turns miss reporting off.
		/// </summary>
		public ErrorGameConfigDeleGate m_ErrorGameConfigDeleGate = null;
		/// <summary>
		/// Creating every dictionary here lets lookups, has_ checks and walks run before any load:
		/// they find empty tables and return null or false instead of throwing.
		/// </summary>
		public AllConfigs()
		{
			m_version = "version-error";
			m_aiparameter = new Dictionary<int, Pro.aiparameterConfig>();
			m_aitype = new Dictionary<int, Pro.aitypeConfig>();
			m_battlecapter = new Dictionary<int, Pro.battlecapterConfig>();
			m_boomscore = new Dictionary<int, Pro.boomscoreConfig>();
			m_effect = new Dictionary<int, Pro.effectConfig>();
			m_energy = new Dictionary<int, Pro.energyConfig>();
			m_exp = new Dictionary<int, Pro.expConfig>();
			m_gamemode = new Dictionary<int, Pro.gamemodeConfig>();
			m_gamesettlement = new Dictionary<int, Pro.gamesettlementConfig>();
			m_headicon = new Dictionary<int, Pro.headiconConfig>();
			m_herogrowup = new Dictionary<int, Pro.herogrowupConfig>();
			m_item = new Dictionary<int, Pro.itemConfig>();
			m_killmessage = new Dictionary<int, Pro.killmessageConfig>();
			m_landingaddup = new Dictionary<int, Pro.landingaddupConfig>();
			m_npc = new Dictionary<int, Pro.npcConfig>();
			m_randomname = new Dictionary<int, Pro.randomnameConfig>();
			m_rankinglist = new Dictionary<int, Pro.rankinglistConfig>();
			m_refresh = new Dictionary<int, Pro.refreshConfig>();
			m_refreshinitial = new Dictionary<int, Pro.refreshinitialConfig>();
			m_sharelist = new Dictionary<int, Pro.sharelistConfig>();
			m_sharelreward = new Dictionary<int, Pro.sharelrewardConfig>();
			m_signin = new Dictionary<int, Pro.signinConfig>();
			m_signinaddup = new Dictionary<int, Pro.signinaddupConfig>();
			m_skill = new Dictionary<int, Pro.skillConfig>();
			m_skincompound = new Dictionary<int, Pro.skincompoundConfig>();
			m_skinshop = new Dictionary<int, Pro.skinshopConfig>();
			m_sound = new Dictionary<int, Pro.soundConfig>();
			m_widget = new Dictionary<int, Pro.widgetConfig>();

		}

		/// <summary>
		/// Loads from a file path. FileMode.Open throws if the file does not exist, and read or
		/// decode errors propagate. In those cases the callback has already been replaced, but the
		/// tables keep their previous contents, because clear runs only after deserialization
		/// returns.
		/// </summary>
		public bool initConfigs(string file, ErrorGameConfigDeleGate errorCall)
		{
			m_ErrorGameConfigDeleGate = errorCall;
			Pro.GameConfig g;
			// The using block closes the file once deserialization finishes and before the tables
			// are filled, so the file is not held open during indexing.
			using (FileStream stream = new FileStream(file, FileMode.Open))
			{
				g = Serializer.Deserialize<Pro.GameConfig>(stream);
			}
			// The result is whatever fillToDictionary returns; load failures surface as
			// exceptions, not as false.
			return fillToDictionary(g);
		}

		/// <summary>
		/// Same flow as the file overload, reading the buffer from its start. A null buffer makes
		/// the MemoryStream constructor throw before anything is deserialized, after the callback
		/// has been stored.
		/// </summary>
		public bool initConfigs(byte[] buffer, ErrorGameConfigDeleGate errorCall)
		{
			m_ErrorGameConfigDeleGate = errorCall;
			MemoryStream stream = new MemoryStream(buffer);
			Pro.GameConfig g = Serializer.Deserialize<Pro.GameConfig>(stream);
			return fillToDictionary(g);
		}

		/// <summary>
		/// Returns the constructor's placeholder until the first load that gets through
		/// deserialization, then the version from the most recently loaded data.
		/// </summary>
		public string version()
		{
			return m_version;
		}

		/// <summary>
		/// Rebuilds all tables from one decoded GameConfig. It empties everything, records the
		/// version, then copies each record list into its dictionary in list order. It returns true
		/// whenever it runs to completion.
		/// </summary>
		private bool fillToDictionary(Pro.GameConfig g)
		{
			// Emptying first makes a reload a replacement rather than a merge. Without it, an id
			// present in the old data but absent from the new data would still be found by
			// lookups.
			clear();
			m_version = g.version;
			// Assigning through the indexer instead of Add tolerates repeated keys. If the list
			// holds two records with id 7, the second overwrites the first, so aiparameter(7)
			// returns the later record and the table holds a single entry for 7.
			for(int i = 0; i < g.aiparameter.Count ; i++)
			{
				Pro.aiparameterConfig iter = g.aiparameter[i];
				m_aiparameter[iter.id] = iter;
			}
			for(int i = 0; i < g.aitype.Count ; i++)
			{
				Pro.aitypeConfig iter = g.aitype[i];
				m_aitype[iter.id] = iter;
			}
			for(int i = 0; i < g.battlecapter.Count ; i++)
			{
				Pro.battlecapterConfig iter = g.battlecapter[i];
				// Keyed by mapid, so two records that share a mapid collapse into the later one
				// even when their other fields differ.
				m_battlecapter[iter.mapid] = iter;
			}
			for(int i = 0; i < g.boomscore.Count ; i++)
			{
				Pro.boomscoreConfig iter = g.boomscore[i];
				m_boomscore[iter.id] = iter;
			}
			for(int i = 0; i < g.effect.Count ; i++)
			{
				Pro.effectConfig iter = g.effect[i];
				m_effect[iter.id] = iter;
			}
			for(int i = 0; i < g.energy.Count ; i++)
			{
				Pro.energyConfig iter = g.energy[i];
				m_energy[iter.id] = iter;
			}
			for(int i = 0; i < g.exp.Count ; i++)
			{
				Pro.expConfig iter = g.exp[i];
				m_exp[iter.id] = iter;
			}
			for(int i = 0; i < g.gamemode.Count ; i++)
			{
				Pro.gamemodeConfig iter = g.gamemode[i];
				m_gamemode[iter.id] = iter;
			}
			for(int i = 0; i < g.gamesettlement.Count ; i++)
			{
				Pro.gamesettlementConfig iter = g.gamesettlement[i];
				m_gamesettlement[iter.id] = iter;
			}
			for(int i = 0; i < g.headicon.Count ; i++)
			{
				Pro.headiconConfig iter = g.headicon[i];
				m_headicon[iter.id] = iter;
			}
			for(int i = 0; i < g.herogrowup.Count ; i++)
			{
				Pro.herogrowupConfig iter = g.herogrowup[i];
				m_herogrowup[iter.id] = iter;
			}
			for(int i = 0; i < g.item.Count ; i++)
			{
				Pro.itemConfig iter = g.item[i];
				m_item[iter.id] = iter;
			}
			for(int i = 0; i < g.killmessage.Count ; i++)
			{
				Pro.killmessageConfig iter = g.killmessage[i];
				m_killmessage[iter.id] = iter;
			}
			for(int i = 0; i < g.landingaddup.Count ; i++)
			{
				Pro.landingaddupConfig iter = g.landingaddup[i];
				m_landingaddup[iter.id] = iter;
			}
			for(int i = 0; i < g.npc.Count ; i++)
			{
				Pro.npcConfig iter = g.npc[i];
				m_npc[iter.id] = iter;
			}
			for(int i = 0; i < g.randomname.Count ; i++)
			{
				Pro.randomnameConfig iter = g.randomname[i];
				m_randomname[iter.id] = iter;
			}
			for(int i = 0; i < g.rankinglist.Count ; i++)
			{
				Pro.rankinglistConfig iter = g.rankinglist[i];
				m_rankinglist[iter.id] = iter;
			}
			for(int i = 0; i < g.refresh.Count ; i++)
			{
				Pro.refreshConfig iter = g.refresh[i];
				m_refresh[iter.id] = iter;
			}
			for(int i = 0; i < g.refreshinitial.Count ; i++)
			{
				Pro.refreshinitialConfig iter = g.refreshinitial[i];
				m_refreshinitial[iter.id] = iter;
			}
			for(int i = 0; i < g.sharelist.Count ; i++)
			{
				Pro.sharelistConfig iter = g.sharelist[i];
				m_sharelist[iter.id] = iter;
			}
			for(int i = 0; i < g.sharelreward.Count ; i++)
			{
				Pro.sharelrewardConfig iter = g.sharelreward[i];
				m_sharelreward[iter.id] = iter;
			}
			for(int i = 0; i < g.signin.Count ; i++)
			{
				Pro.signinConfig iter = g.signin[i];
				m_signin[iter.id] = iter;
			}
			for(int i = 0; i < g.signinaddup.Count ; i++)
			{
				Pro.signinaddupConfig iter = g.signinaddup[i];
				m_signinaddup[iter.id] = iter;
			}
			for(int i = 0; i < g.skill.Count ; i++)
			{
				Pro.skillConfig iter = g.skill[i];
				m_skill[iter.id] = iter;
			}
			for(int i = 0; i < g.skincompound.Count ; i++)
			{
				Pro.skincompoundConfig iter = g.skincompound[i];
				m_skincompound[iter.id] = iter;
			}
			for(int i = 0; i < g.skinshop.Count ; i++)
			{
				Pro.skinshopConfig iter = g.skinshop[i];
				m_skinshop[iter.id] = iter;
			}
			for(int i = 0; i < g.sound.Count ; i++)
			{
				Pro.soundConfig iter = g.sound[i];
				m_sound[iter.id] = iter;
			}
			for(int i = 0; i < g.widget.Count ; i++)
			{
				Pro.widgetConfig iter = g.widget[i];
				m_widget[iter.id] = iter;
			}
			// Reached once every list has been copied; no path in this method returns false.
			return true;
		}

		/// <summary>
		/// Empties every table but leaves the version string and the miss callback unchanged;
		/// fillToDictionary sets the version right after calling this.
		/// </summary>
		private void clear()
		{
			m_aiparameter.Clear();
			m_aitype.Clear();
			m_battlecapter.Clear();
			m_boomscore.Clear();
			m_effect.Clear();
			m_energy.Clear();
			m_exp.Clear();
			m_gamemode.Clear();
			m_gamesettlement.Clear();
			m_headicon.Clear();
			m_herogrowup.Clear();
			m_item.Clear();
			m_killmessage.Clear();
			m_landingaddup.Clear();
			m_npc.Clear();
			m_randomname.Clear();
			m_rankinglist.Clear();
			m_refresh.Clear();
			m_refreshinitial.Clear();
			m_sharelist.Clear();
			m_sharelreward.Clear();
			m_signin.Clear();
			m_signinaddup.Clear();
			m_skill.Clear();
			m_skincompound.Clear();
			m_skinshop.Clear();
			m_sound.Clear();
			m_widget.Clear();
		}

		/// <summary>
		/// This keyed lookup is the pattern every table below repeats. One TryGetValue either
		/// yields the stored record or falls through to the miss report. With records 1 and 2
		/// loaded, aiparameter(2) returns record 2, while aiparameter(5) calls the callback with
		/// "aiparameter" and "5" and returns null.
		/// </summary>
		public Pro.aiparameterConfig aiparameter(int id)
		{
			Pro.aiparameterConfig ret = null;
			if (m_aiparameter.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					// Concatenating with a string turns the int key into its decimal text, so a
					// key of -12 is reported as "-12".
					m_ErrorGameConfigDeleGate("aiparameter", "" + id);
				}
			}
			// A miss returns null whether or not a callback is set, so callers must check for null
			// in either case.
			return null;
		}

		/// <summary>
		/// Probes the table without calling the miss callback, for callers that treat an absent key
		/// as normal rather than as a data error.
		/// </summary>
		public bool has_aiparameter(int id)
		{
			return m_aiparameter.ContainsKey(id);
		}

		/// <summary>
		/// Walks the stored records and returns true at the first one the predicate accepts, or
		/// false if it accepts none. An empty table returns false without calling the predicate.
		/// Dictionary enumeration order is not guaranteed to follow the order of the source list.
		/// </summary>
		public bool aiparameter(aiparameterDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.aiparameterConfig> iter in m_aiparameter)
			{
				// The predicate must not reload this instance. clear would modify the dictionary
				// during enumeration, and the foreach would then throw InvalidOperationException
				// on its next step.
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The returned record is the stored object itself: these config types are reference types,
		/// since the lookup starts from null. Edits made through it are seen by every later lookup
		/// of the same key until the next load.
		/// </summary>
		public Pro.aitypeConfig aitype(int id)
		{
			Pro.aitypeConfig ret = null;
			if (m_aitype.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("aitype", "" + id);
				}
			}
			return null;
		}

		public bool has_aitype(int id)
		{
			return m_aitype.ContainsKey(id);
		}

		/// <summary>
		/// To collect several records instead of finding one, a predicate can add each record to an
		/// outside list and return false, so the walk visits the whole table.
		/// </summary>
		public bool aitype(aitypeDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.aitypeConfig> iter in m_aitype)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Takes a mapid because fillToDictionary keys this table by that field. Passing a record's
		/// id here finds nothing unless the two values happen to coincide.
		/// </summary>
		public Pro.battlecapterConfig battlecapter(int mapid)
		{
			Pro.battlecapterConfig ret = null;
			if (m_battlecapter.TryGetValue(mapid, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("battlecapter", "" + mapid);
				}
			}
			return null;
		}

		/// <summary>
		/// Checks the mapid key, consistent with the lookup above.
		/// </summary>
		public bool has_battlecapter(int mapid)
		{
			return m_battlecapter.ContainsKey(mapid);
		}

		public bool battlecapter(battlecapterDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.battlecapterConfig> iter in m_battlecapter)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Calling has_boomscore and then this method costs two hash lookups on a hit. Calling this
		/// directly and testing for null costs one, but a miss then also reaches the callback.
		/// </summary>
		public Pro.boomscoreConfig boomscore(int id)
		{
			Pro.boomscoreConfig ret = null;
			if (m_boomscore.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("boomscore", "" + id);
				}
			}
			return null;
		}

		public bool has_boomscore(int id)
		{
			return m_boomscore.ContainsKey(id);
		}

		public bool boomscore(boomscoreDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.boomscoreConfig> iter in m_boomscore)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// References returned before a reload remain usable objects, but after clear and refill
		/// the table holds new records, so cached references keep the earlier data.
		/// </summary>
		public Pro.effectConfig effect(int id)
		{
			Pro.effectConfig ret = null;
			if (m_effect.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("effect", "" + id);
				}
			}
			return null;
		}

		public bool has_effect(int id)
		{
			return m_effect.ContainsKey(id);
		}

		public bool effect(effectDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.effectConfig> iter in m_effect)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Any int is accepted as a key, including zero and negative values; whether such keys
		/// exist depends only on the loaded data.
		/// </summary>
		public Pro.energyConfig energy(int id)
		{
			Pro.energyConfig ret = null;
			if (m_energy.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("energy", "" + id);
				}
			}
			return null;
		}

		public bool has_energy(int id)
		{
			return m_energy.ContainsKey(id);
		}

		/// <summary>
		/// The predicate receives only the record and not its dictionary key; for this table, the
		/// key is the record's id field.
		/// </summary>
		public bool energy(energyDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.energyConfig> iter in m_energy)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.expConfig exp(int id)
		{
			Pro.expConfig ret = null;
			if (m_exp.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("exp", "" + id);
				}
			}
			return null;
		}

		public bool has_exp(int id)
		{
			return m_exp.ContainsKey(id);
		}

		/// <summary>
		/// A null predicate throws NullReferenceException only once there is a record to test; on
		/// an empty table this returns false without invoking it.
		/// </summary>
		public bool exp(expDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.expConfig> iter in m_exp)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Before any load every call misses, and if a callback was assigned directly to the field,
		/// each miss is reported.
		/// </summary>
		public Pro.gamemodeConfig gamemode(int id)
		{
			Pro.gamemodeConfig ret = null;
			if (m_gamemode.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("gamemode", "" + id);
				}
			}
			return null;
		}

		public bool has_gamemode(int id)
		{
			return m_gamemode.ContainsKey(id);
		}

		public bool gamemode(gamemodeDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.gamemodeConfig> iter in m_gamemode)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.gamesettlementConfig gamesettlement(int id)
		{
			Pro.gamesettlementConfig ret = null;
			if (m_gamesettlement.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("gamesettlement", "" + id);
				}
			}
			return null;
		}

		public bool has_gamesettlement(int id)
		{
			return m_gamesettlement.ContainsKey(id);
		}

		public bool gamesettlement(gamesettlementDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.gamesettlementConfig> iter in m_gamesettlement)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.headiconConfig headicon(int id)
		{
			Pro.headiconConfig ret = null;
			if (m_headicon.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("headicon", "" + id);
				}
			}
			return null;
		}

		public bool has_headicon(int id)
		{
			return m_headicon.ContainsKey(id);
		}

		/// <summary>
		/// Because the walk stops at the first accepted record, side effects in the predicate
		/// happen only for the records visited up to that point.
		/// </summary>
		public bool headicon(headiconDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.headiconConfig> iter in m_headicon)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.herogrowupConfig herogrowup(int id)
		{
			Pro.herogrowupConfig ret = null;
			if (m_herogrowup.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("herogrowup", "" + id);
				}
			}
			return null;
		}

		public bool has_herogrowup(int id)
		{
			return m_herogrowup.ContainsKey(id);
		}

		public bool herogrowup(herogrowupDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.herogrowupConfig> iter in m_herogrowup)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The callback runs before null is returned, so an exception thrown by the callback
		/// escapes through this lookup and no null is returned.
		/// </summary>
		public Pro.itemConfig item(int id)
		{
			Pro.itemConfig ret = null;
			if (m_item.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("item", "" + id);
				}
			}
			return null;
		}

		public bool has_item(int id)
		{
			return m_item.ContainsKey(id);
		}

		public bool item(itemDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.itemConfig> iter in m_item)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.killmessageConfig killmessage(int id)
		{
			Pro.killmessageConfig ret = null;
			if (m_killmessage.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					// Each table passes a fixed table name, so one handler can log misses from
					// every table and still tell them apart.
					m_ErrorGameConfigDeleGate("killmessage", "" + id);
				}
			}
			return null;
		}

		public bool has_killmessage(int id)
		{
			return m_killmessage.ContainsKey(id);
		}

		public bool killmessage(killmessageDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.killmessageConfig> iter in m_killmessage)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A miss does not insert anything into the table, so repeated misses are each reported:
		/// three calls with id 9 on an empty table produce three callback invocations.
		/// </summary>
		public Pro.landingaddupConfig landingaddup(int id)
		{
			Pro.landingaddupConfig ret = null;
			if (m_landingaddup.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("landingaddup", "" + id);
				}
			}
			return null;
		}

		public bool has_landingaddup(int id)
		{
			return m_landingaddup.ContainsKey(id);
		}

		public bool landingaddup(landingaddupDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.landingaddupConfig> iter in m_landingaddup)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.npcConfig npc(int id)
		{
			Pro.npcConfig ret = null;
			if (m_npc.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("npc", "" + id);
				}
			}
			return null;
		}

		public bool has_npc(int id)
		{
			return m_npc.ContainsKey(id);
		}

		/// <summary>
		/// Only true is returned on a match, not the record itself, so a predicate that needs the
		/// match must store it outside the walk. When several records match, which one is found
		/// depends on enumeration order.
		/// </summary>
		public bool npc(npcDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.npcConfig> iter in m_npc)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.randomnameConfig randomname(int id)
		{
			Pro.randomnameConfig ret = null;
			if (m_randomname.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("randomname", "" + id);
				}
			}
			return null;
		}

		public bool has_randomname(int id)
		{
			return m_randomname.ContainsKey(id);
		}

		public bool randomname(randomnameDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.randomnameConfig> iter in m_randomname)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.rankinglistConfig rankinglist(int id)
		{
			Pro.rankinglistConfig ret = null;
			if (m_rankinglist.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("rankinglist", "" + id);
				}
			}
			return null;
		}

		public bool has_rankinglist(int id)
		{
			return m_rankinglist.ContainsKey(id);
		}

		public bool rankinglist(rankinglistDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.rankinglistConfig> iter in m_rankinglist)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.refreshConfig refresh(int id)
		{
			Pro.refreshConfig ret = null;
			if (m_refresh.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("refresh", "" + id);
				}
			}
			return null;
		}

		public bool has_refresh(int id)
		{
			return m_refresh.ContainsKey(id);
		}

		/// <summary>
		/// Each walk takes its own delegate type, so a predicate written for one table cannot be
		/// passed to another table's walk even when the shapes match.
		/// </summary>
		public bool refresh(refreshDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.refreshConfig> iter in m_refresh)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.refreshinitialConfig refreshinitial(int id)
		{
			Pro.refreshinitialConfig ret = null;
			if (m_refreshinitial.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("refreshinitial", "" + id);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns true only for keys in the most recent load; a key that existed in earlier data
		/// but not in the current data gives false.
		/// </summary>
		public bool has_refreshinitial(int id)
		{
			return m_refreshinitial.ContainsKey(id);
		}

		public bool refreshinitial(refreshinitialDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.refreshinitialConfig> iter in m_refreshinitial)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.sharelistConfig sharelist(int id)
		{
			Pro.sharelistConfig ret = null;
			if (m_sharelist.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("sharelist", "" + id);
				}
			}
			return null;
		}

		public bool has_sharelist(int id)
		{
			return m_sharelist.ContainsKey(id);
		}

		public bool sharelist(sharelistDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.sharelistConfig> iter in m_sharelist)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.sharelrewardConfig sharelreward(int id)
		{
			Pro.sharelrewardConfig ret = null;
			if (m_sharelreward.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("sharelreward", "" + id);
				}
			}
			return null;
		}

		public bool has_sharelreward(int id)
		{
			return m_sharelreward.ContainsKey(id);
		}

		public bool sharelreward(sharelrewardDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.sharelrewardConfig> iter in m_sharelreward)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The lookup only reads the table; a hit leaves both the table and the miss callback
		/// untouched.
		/// </summary>
		public Pro.signinConfig signin(int id)
		{
			Pro.signinConfig ret = null;
			if (m_signin.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("signin", "" + id);
				}
			}
			return null;
		}

		public bool has_signin(int id)
		{
			return m_signin.ContainsKey(id);
		}

		public bool signin(signinDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.signinConfig> iter in m_signin)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.signinaddupConfig signinaddup(int id)
		{
			Pro.signinaddupConfig ret = null;
			if (m_signinaddup.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("signinaddup", "" + id);
				}
			}
			return null;
		}

		public bool has_signinaddup(int id)
		{
			return m_signinaddup.ContainsKey(id);
		}

		public bool signinaddup(signinaddupDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.signinaddupConfig> iter in m_signinaddup)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.skillConfig skill(int id)
		{
			Pro.skillConfig ret = null;
			if (m_skill.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("skill", "" + id);
				}
			}
			return null;
		}

		public bool has_skill(int id)
		{
			return m_skill.ContainsKey(id);
		}

		public bool skill(skillDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.skillConfig> iter in m_skill)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.skincompoundConfig skincompound(int id)
		{
			Pro.skincompoundConfig ret = null;
			if (m_skincompound.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("skincompound", "" + id);
				}
			}
			return null;
		}

		public bool has_skincompound(int id)
		{
			return m_skincompound.ContainsKey(id);
		}

		public bool skincompound(skincompoundDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.skincompoundConfig> iter in m_skincompound)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.skinshopConfig skinshop(int id)
		{
			Pro.skinshopConfig ret = null;
			if (m_skinshop.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("skinshop", "" + id);
				}
			}
			return null;
		}

		public bool has_skinshop(int id)
		{
			return m_skinshop.ContainsKey(id);
		}

		public bool skinshop(skinshopDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.skinshopConfig> iter in m_skinshop)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		public Pro.soundConfig sound(int id)
		{
			Pro.soundConfig ret = null;
			if (m_sound.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("sound", "" + id);
				}
			}
			return null;
		}

		public bool has_sound(int id)
		{
			return m_sound.ContainsKey(id);
		}

		public bool sound(soundDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.soundConfig> iter in m_sound)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The final table follows the same keyed-lookup pattern: the stored record on a hit, and a
		/// report under "widget" followed by null on a miss.
		/// </summary>
		public Pro.widgetConfig widget(int id)
		{
			Pro.widgetConfig ret = null;
			if (m_widget.TryGetValue(id, out ret))
			{
				return ret;
			}
			else
			{
				if (m_ErrorGameConfigDeleGate != null)
				{
					m_ErrorGameConfigDeleGate("widget", "" + id);
				}
			}
			return null;
		}

		public bool has_widget(int id)
		{
			return m_widget.ContainsKey(id);
		}

		/// <summary>
		/// Returning true from the predicate ends the walk immediately; returning false for every
		/// record makes the result false after the whole table has been visited.
		/// </summary>
		public bool widget(widgetDeleGate call)
		{
			foreach(KeyValuePair<int, Pro.widgetConfig> iter in m_widget)
			{
				if (call(iter.Value))
				{
					return true;
				}
			}
			return false;
		}

	};


}
