/*
 * Spawns and tracks the match's characters (the player hero, AI opponents and blocks) as
 * GameObjects under one root, keyed by ID in m_dicChar, and fills each one's PacObjInfo stats from
 * the npc config. The score bands, random names and growth table are loaded only by Init, so Init
 * should run before characters are created or ranked. Respawning goes through ReLifeID, which
 * hides a character and starts the ReLife coroutine on this manager to restore it later. After a
 * match, GenerateCharsList copies the dictionary values into m_charsList, which every ranking
 * method sorts in place and returns. The static score lookups read the shared growth table
 * s_listScore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Configs;
using Pro;
using UnityEngine;
using Random = System.Random;

public class CharManager : SingletonComponent<CharManager>
	{
    /// <summary>
    /// Set to the object built by the most recent CreateHero call; ClearAllCharacter resets it to
    /// null.
    /// </summary>
    public GameObject m_mainRole;
    /// <summary>
    /// Parent of every created character; Init or any create method builds it on first need.
    /// </summary>
    public GameObject m_charRoot;
    public const string Right = "right";

    public const string Left = "left";

    public const string Up = "up";

    public const string Down = "down";

    /// <summary>
    /// Animation state names; unlike the direction names above these are static fields, not
    /// constants, so other code can reassign them.
    /// </summary>
    public static string Idle = "idle";

    public static string Run = "run";

    public static string Attack = "attack";

    public static string Dead = "dead";

    public static string Stun = "yun";

    /// <summary>
    /// Stored as the NAME info for the hero and, in CreateBlock, for blocks too.
    /// </summary>
    public static string HeroName = "hero";

    /// <summary>
    /// Static, so it is shared across instances; every Init resets it to false.
    /// </summary>
    public static bool m_bGetFirstBlood = false;

    /// <summary>
    /// Heroes and AIs are keyed by the SID passed in, blocks by an ID taken from ObjType;
    /// CreateHero and CreateAI return the existing object for a known SID.
    /// </summary>
    public Dictionary<ulong, GameObject> m_dicChar = new Dictionary<ulong, GameObject>();

    /// <summary>
    /// Score bands from the boomscore config, kept in load order for GetScoreData.
    /// </summary>
    private List<boomscoreConfig> m_scoreList = new List<boomscoreConfig>();

    /// <summary>
    /// Static growth table shared by all score lookups; it is loaded once and never cleared here.
    /// </summary>
    private static List<herogrowupConfig> s_listScore = new List<herogrowupConfig>();

    public string[] m_randomNames;

    /// <summary>
    /// Indices already handed out by GetRandomName, so no two AIs share a name until
    /// ClearAllCharacter empties this list.
    /// </summary>
    public List<int> m_randomIndex = new List<int>();

    /// <summary>
    /// Holds the same objects as m_dicChar once GenerateCharsList runs; each ranking call reorders
    /// this one list, so a list returned earlier changes order too.
    /// </summary>
    public List<GameObject> m_charsList = new List<GameObject>();
		
    public void Init()
		{
				m_bGetFirstBlood = false;
				// A null root doubles as the first-run check, so the score bands and names load
				// only when Init itself builds the root; if a create method made the root first,
				// this block is skipped.
				if (null == m_charRoot)
				{
						m_charRoot = new GameObject("Chars");
						LoadScoreConfig();
						LoadRandomName();
				}
				// Reads herogrowup rows 1, 2, 3 and so on until the first missing ID; with rows 1
				// to 5 present it loads 5, but a gap at 3 stops it at 2.
				if (s_listScore.Count == 0)
				{
						for (int i = 1; ; i++)
						{
								if (!ConfigManager.GetConfig().has_herogrowup(i))
								{
										break;
								}
								herogrowupConfig item = ConfigManager.GetConfig().herogrowup(i);
								s_listScore.Add(item);
						}
				}
				m_charRoot.SetActive(true);
		}
		
		/// <summary>
		/// Builds the player character with player movement, fills its stats, plays effect 10001 on
		/// it and makes it m_mainRole; for a known SID it returns the existing object without
		/// changing anything.
		/// </summary>
		public GameObject CreateHero(ulong SID, int TID)
		{
				GameObject character = null;
				if (m_dicChar.TryGetValue(SID, out character))
				{
						return character;
				}
				character = CreateChar(TID, "hero", false);
				character.AddComponent<ControllerMoveCompnent>();
				character.AddComponent<AnimationComponent>();
				character.AddComponent<AngerComponet>();
				// Reuses a PacObjInfo if one is already on the object, so the object never ends up
				// with two.
				PacObjInfo pacObjInfo = character.GetComponent<PacObjInfo>();
				if (pacObjInfo == null)
				{
						pacObjInfo = character.AddComponent<PacObjInfo>();
				}
				SetCharInfo(TID, pacObjInfo);
				pacObjInfo.SetInfo(PacObjInfo.ID, SID);
				pacObjInfo.SetInfo(PacObjInfo.TID, TID);
				pacObjInfo.SetInfo(PacObjInfo.NAME, HeroName);
				Singleton<EffectManager>.GetInstance().PlayEffect(10001, character, false);
				m_dicChar[SID] = character;
				m_mainRole = character;
				return character;
		}
		
		/// <summary>
		/// Same path as CreateHero but with AI movement, the SID as the GameObject name and a
		/// random display name; it does not set m_mainRole or play an effect.
		/// </summary>
		public GameObject CreateAI(ulong SID, int TID)
		{
				GameObject character = null;
				if (m_dicChar.TryGetValue(SID, out character))
				{
						return character;
				}
				character = CreateChar(TID, SID.ToString(), false);
				character.AddComponent<AIComponent>();
				character.AddComponent<AIMoveComponent>();
				character.AddComponent<AnimationComponent>();
				character.AddComponent<AngerComponet>();
				PacObjInfo pacObjInfo = character.GetComponent<PacObjInfo>();
				if (pacObjInfo == null)
				{
						pacObjInfo = character.AddComponent<PacObjInfo>();
				}
				SetCharInfo(TID, pacObjInfo);
				pacObjInfo.SetInfo(PacObjInfo.ID, SID);
				pacObjInfo.SetInfo(PacObjInfo.TID, TID);
				// Draws a name from m_randomNames whose index has not yet been used in this match.
				pacObjInfo.SetInfo(PacObjInfo.NAME, GetRandomName());
				m_dicChar[SID] = character;
				return character;
		}
		
		/// <summary>
		/// With bPreLoad true, only a bare named child of the root is made; otherwise the model
		/// loads at once and the gameplay components are added.
		/// </summary>
		public GameObject CreateChar(int TID, string name, bool bPreLoad = false)
		{
				if (null == m_charRoot)
				{
						m_charRoot = new GameObject("Chars");
				}
				npcConfig npcConfig = ConfigManager.GetConfig().npc(TID);
				string model = npcConfig.model;
				GameObject character = new GameObject();
				character.transform.parent = m_charRoot.transform;
				character.name = name;
				if (!bPreLoad)
				{
						GraphicComponent graphicComponent = character.AddComponent<AvatarGraphicComponent>();
						graphicComponent.LoadImm(model, typeof(GameObject), "default");
						// For model "Char/model/boy_tex.prefab", nameStart is 11 and dotIndex is
						// 18, giving "boy_tex", so "Char/texFile/boy_tex_02.jpg" is loaded under
						// the "tex" key; a path without a dot gives a negative length, and
						// Substring throws.
						int nameStart = model.LastIndexOf('/') + 1;
						int dotIndex = model.LastIndexOf('.');
						string fileName = model.Substring(nameStart, dotIndex - nameStart);
						if (fileName.EndsWith("_tex"))
						{
								graphicComponent.LoadImm("Char/texFile/" + fileName + "_02.jpg", typeof(Texture), "tex");
						}
						character.AddComponent<EatComponent>();
						character.AddComponent<DeadComponent>();
						character.AddComponent<EffectCharComponent>();
						character.AddComponent<SkillComponet>();
				}
				return character;
		}
		
		/// <summary>
		/// Builds a block with Load rather than LoadImm and without the gameplay components, and
		/// registers it under a fresh ID from ObjType rather than a caller's ID.
		/// </summary>
		public GameObject CreateBlock(int TID, string name)
		{
				if (null == m_charRoot)
				{
						m_charRoot = new GameObject("Chars");
				}
				npcConfig npcConfig = ConfigManager.GetConfig().npc(TID);
				string model = npcConfig.model;
				GameObject character = new GameObject();
				character.transform.parent = m_charRoot.transform;
				character.name = name;
				GraphicComponent graphicComponent = character.AddComponent<AvatarGraphicComponent>();
				graphicComponent.Load(model, typeof(GameObject), "default");
				int nameStart = model.LastIndexOf('/') + 1;
				int dotIndex = model.LastIndexOf('.');
				string fileName = model.Substring(nameStart, dotIndex - nameStart);
				if (fileName.EndsWith("_tex"))
				{
						graphicComponent.Load("Char/texFile/" + fileName + "_02.jpg", typeof(Texture), "tex");
				}
				character.AddComponent<BlockComponent>();
				ulong blockID = Singleton<ObjType>.GetInstance().GetTypeCanUseID(EObjType.eBlock);
				PacObjInfo pacObjInfo = character.GetComponent<PacObjInfo>();
				if (pacObjInfo == null)
				{
						pacObjInfo = character.AddComponent<PacObjInfo>();
				}
				SetCharInfo(TID, pacObjInfo);
				pacObjInfo.SetInfo(PacObjInfo.ID, blockID);
				pacObjInfo.SetInfo(PacObjInfo.TID, TID);
				pacObjInfo.SetInfo(PacObjInfo.NAME, HeroName);
				// Written with the indexer, so an existing entry under the same ID would be
				// replaced.
				m_dicChar[blockID] = character;
				return character;
		}
		
		/// <summary>
		/// Makes a bare child of the root carrying only InfoComponent; it loads no graphics and is
		/// not added to m_dicChar, so ClearAllCharacter does not destroy it.
		/// </summary>
		public GameObject PreLoadChar(int TID, string name)
		{
				if (null == m_charRoot)
				{
						m_charRoot = new GameObject("Chars");
				}
				npcConfig npcConfig = ConfigManager.GetConfig().npc(TID);
				string model = npcConfig.model;
				GameObject character = new GameObject();
				character.transform.parent = m_charRoot.transform;
				character.name = name;
				character.AddComponent<InfoComponent>();
				return character;
		}
		
		/// <summary>
		/// Writes the config-derived stats, marks the character alive and sets its weight to
		/// MapManager.PLAY; it leaves ID, TID, NAME and score untouched, which is why ReLife can
		/// call it again to restore a dead character.
		/// </summary>
		public static void SetCharInfo(int TID, PacObjInfo info)
		{
				npcConfig npcConfig = ConfigManager.GetConfig().npc(TID);
				info.SetInfo(PacObjInfo.SPEED, npcConfig.speed);
				info.SetInfo(PacObjInfo.ATTACK, npcConfig.atk);
				info.SetInfo(PacObjInfo.HP, npcConfig.hp);
				info.SetInfo(PacObjInfo.TRANSID, npcConfig.transformid);
				info.SetInfo(PacObjInfo.CWEIGHT, MapManager.PLAY);
				info.SetInfo(PacObjInfo.DEAD, false);
				info.SetInfo(PacObjInfo.CDFSJC, npcConfig.pointsaddition);
				info.SetInfo(PacObjInfo.CSNQ, npcConfig.initialrage);
				info.SetInfo(PacObjInfo.NQJSJC, npcConfig.rageaddition);
				info.SetInfo(PacObjInfo.DEADNQ, npcConfig.deadrage);
				info.SetInfo(PacObjInfo.JSBD, npcConfig.popcornrate);
				info.SetInfo(PacObjInfo.BDBH, npcConfig.popcornprotect);
				info.SetInfo(PacObjInfo.JSHQ, npcConfig.rob);
				info.SetInfo(PacObjInfo.KILLRANGE, npcConfig.killrange);
		}
		
		public void ReLifeID(ulong id)
		{
				GameObject character;
				if (m_dicChar.TryGetValue(id, out character))
				{
						// The coroutine runs on this manager rather than on the character, so it
						// keeps running after the character is deactivated; unknown IDs are
						// ignored.
						base.StartCoroutine(ReLife(id));
						character.SetActive(false);
				}
		}
		
		/// <summary>
		/// After 3 seconds it checks the ID is still registered, since ClearAllCharacter may have
		/// removed it, then reactivates and restores the character, moves it to a random spot, and
		/// grants god mode for another 3 seconds, 6 seconds in all.
		/// </summary>
		public IEnumerator ReLife(ulong id)
		{
				yield return new WaitForSeconds(3f);
				GameObject go;
				if (m_dicChar.TryGetValue(id, out go))
				{
						go.SetActive(true);
						PacObjInfo info = go.GetComponent<PacObjInfo>();
						// TID is still readable here because SetCharInfo never overwrites it.
						SetCharInfo(info.GetInfo(PacObjInfo.TID, 0), info);
						SetRandomPosition(go);
						AIMoveComponent AiMove = go.GetComponent<AIMoveComponent>();
						if (AiMove != null)
						{
								// Destroying and re-adding AIMoveComponent gives the character a
								// new instance in its initial state after the respawn.
								UnityEngine.Object.Destroy(AiMove);
								go.AddComponent<AIMoveComponent>();
						}
						if (ObjType.IsHero(id))
						{
								CameraComponent cameracomponent = Camera.main.GetComponent<CameraComponent>();
								if (cameracomponent != null)
								{
										cameracomponent.ReSetCamera();
								}
						}
						// Respawn resets the speed multiplier to 1, clears stun and drops pending
						// skill events so no effect from before death carries over.
						info.SetInfo(PacObjInfo.GODMODE, true);
						info.SetInfo(PacObjInfo.SPEEDPLUS, 1);
						info.SetInfo(PacObjInfo.ISSTUN, false);
						SkillComponet skil = go.GetComponent<SkillComponet>();
						if (skil != null)
						{
								skil.ClearAllSkillEvent();
						}
						Singleton<EffectManager>.GetInstance().PlayEffect(10005, go, true);
						yield return new WaitForSeconds(3f);
						info.SetInfo(PacObjInfo.GODMODE, false);
				}
		}
		
		private void LoadScoreConfig()
		{
				AllConfigs config = ConfigManager.GetConfig();
				// The callback adds each row it is handed to m_scoreList and returns false.
				config.boomscore(delegate(boomscoreConfig boomscore)
				{
						m_scoreList.Add(boomscore);
						return false;
				});
		}
		
		private void LoadRandomName()
		{
				randomnameConfig randomnameConfig = ConfigManager.GetConfig().randomname(1);
				// Row 1 holds the name count as text, and the names sit in rows 2 to count+1; a
				// count of "3" reads rows 2, 3 and 4, and text that is not an integer makes
				// int.Parse throw.
				int nameCount = int.Parse(randomnameConfig.ainame);
				m_randomNames = new string[nameCount];
				for (int i = 0; i < nameCount; i++)
				{
						m_randomNames[i] = ConfigManager.GetConfig().randomname(i + 2).ainame;
				}
		}
		
		/// <summary>
		/// Returns the first band in load order whose range includes the score at both ends, or
		/// null when none matches; with bands 0–99 and 100–199, a score of 100 picks the second.
		/// </summary>
		public boomscoreConfig GetScoreData(int score)
		{
				for (int i = 0; i < m_scoreList.Count; i++)
				{
						if (m_scoreList[i].minscore <= score && score <= m_scoreList[i].maxscore)
						{
								return m_scoreList[i];
						}
				}
				return null;
		}
		
		/// <summary>
		/// Tries up to 100 random cells and takes the first one where GetNearItems reports nothing
		/// nearby; if all 100 fail, or the object has neither movement component, the position
		/// stays unchanged.
		/// </summary>
		public static void SetRandomPosition(GameObject character)
		{
				MapManager mapManager = Singleton<MapManager>.GetInstance();
				ControllerMoveCompnent controllerMove = character.GetComponent<ControllerMoveCompnent>();
				// Player movement is checked first, so an object with both components is placed
				// through ControllerMoveCompnent.
				if (controllerMove != null)
				{
						int tries = 100;
						while (tries > 0)
						{
								tries--;
								Pacman.Position position = mapManager.m_pacmanState.RandomPosition(0);
								int nearItems = mapManager.m_pacmanState.GetNearItems(MapManager.PLAY, -1, position.X, position.Y, 3, 1);
								if (nearItems == 0)
								{
										controllerMove.SetPosition(position);
										break;
								}
						}
				}
				else
				{
						AIMoveComponent aiMove = character.GetComponent<AIMoveComponent>();
						if (aiMove != null)
						{
								int tries = 100;
								while (tries > 0)
								{
										tries--;
										Pacman.Position position = mapManager.m_pacmanState.RandomPosition(0);
										int nearItems = mapManager.m_pacmanState.GetNearItems(MapManager.PLAY, -1, position.X, position.Y, 3, 1);
										if (nearItems == 0)
										{
												aiMove.SetPosition(position);
												break;
										}
								}
						}
				}
		}
		
		public void GenerateCharsList()
		{
				// Appends without clearing first; m_charsList is only emptied by
				// ClearAllCharacter, so a second call lists each character twice.
				foreach (GameObject item in m_dicChar.Values)
				{
						m_charsList.Add(item);
				}
		}
		
		public List<GameObject> GetCharsScoreRank()
		{
				m_charsList.Sort(SortScoreChars);
				return m_charsList;
		}
		
		/// <summary>
		/// Returns the 1-based place of the first hero in score order, for example 3 when two
		/// characters outscore it, or 0 when the list holds no hero.
		/// </summary>
		public int GetHerosRank()
		{
				m_charsList.Sort(SortScoreChars);
				for (int i = 0; i < m_charsList.Count; i++)
				{
						PacObjInfo info = m_charsList[i].GetComponent<PacObjInfo>();
						ulong id = info.GetInfo(PacObjInfo.ID, 0uL);
						if (ObjType.IsHero(id))
						{
								return i + 1;
						}
				}
				return 0;
		}
		
		/// <summary>
		/// Orders by higher score first; a pair in which either object lacks PacObjInfo compares as
		/// equal.
		/// </summary>
		private int SortScoreChars(GameObject go1, GameObject go2)
		{
				PacObjInfo info1 = go1.GetComponent<PacObjInfo>();
				PacObjInfo info2 = go2.GetComponent<PacObjInfo>();
				if (info1 != null && info2 != null)
				{
						if (info1.GetInfo(PacObjInfo.SCORE, 0) > info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.SCORE, 0) < info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return 1;
						}
						// Equal scores put the higher ID first; the same ID is the same character.
						if (info1.GetInfo(PacObjInfo.ID, 0uL) > info2.GetInfo(PacObjInfo.ID, 0uL))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.ID, 0uL) < info2.GetInfo(PacObjInfo.ID, 0uL))
						{
								return 1;
						}
						return 0;
				}
				return 0;
		}
		
		/// <summary>
		/// Same keys as GetCharMaxKillCombo: the highest kill combo first, then the higher score.
		/// </summary>
		public List<GameObject> GetCharKillCount()
		{
				m_charsList.Sort(SortKillCount);
				return m_charsList;
		}
		
		private int SortKillCount(GameObject go1, GameObject go2)
		{
				PacObjInfo info1 = go1.GetComponent<PacObjInfo>();
				PacObjInfo info2 = go2.GetComponent<PacObjInfo>();
				if (info1 != null && info2 != null)
				{
						if (info1.GetInfo(PacObjInfo.MAXKILLCOMBO, 0) > info2.GetInfo(PacObjInfo.MAXKILLCOMBO, 0))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.MAXKILLCOMBO, 0) < info2.GetInfo(PacObjInfo.MAXKILLCOMBO, 0))
						{
								return 1;
						}
						if (info1.GetInfo(PacObjInfo.SCORE, 0) > info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.SCORE, 0) < info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return 1;
						}
						return 0;
				}
				return 0;
		}
		
		public List<GameObject> GetCharAllScore()
		{
				m_charsList.Sort(SortAllScore);
				return m_charsList;
		}
		
		/// <summary>
		/// Orders by higher total score first, then by higher current score.
		/// </summary>
		private int SortAllScore(GameObject go1, GameObject go2)
		{
				PacObjInfo info1 = go1.GetComponent<PacObjInfo>();
				PacObjInfo info2 = go2.GetComponent<PacObjInfo>();
				if (info1 != null && info2 != null)
				{
						if (info1.GetInfo(PacObjInfo.SCORETOTAL, 0) > info2.GetInfo(PacObjInfo.SCORETOTAL, 0))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.SCORETOTAL, 0) < info2.GetInfo(PacObjInfo.SCORETOTAL, 0))
						{
								return 1;
						}
						if (info1.GetInfo(PacObjInfo.SCORE, 0) > info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.SCORE, 0) < info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return 1;
						}
						return 0;
				}
				return 0;
		}
		
		public List<GameObject> GetCharMaxKillCombo()
		{
				m_charsList.Sort(SortMaxKillCombo);
				return m_charsList;
		}
		
		private int SortMaxKillCombo(GameObject go1, GameObject go2)
		{
				PacObjInfo info1 = go1.GetComponent<PacObjInfo>();
				PacObjInfo info2 = go2.GetComponent<PacObjInfo>();
				if (info1 != null && info2 != null)
				{
						if (info1.GetInfo(PacObjInfo.MAXKILLCOMBO, 0) > info2.GetInfo(PacObjInfo.MAXKILLCOMBO, 0))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.MAXKILLCOMBO, 0) < info2.GetInfo(PacObjInfo.MAXKILLCOMBO, 0))
						{
								return 1;
						}
						if (info1.GetInfo(PacObjInfo.SCORE, 0) > info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.SCORE, 0) < info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return 1;
						}
						return 0;
				}
				return 0;
		}
		
		/// <summary>
		/// Writes 1-based FINALRANK in score order; GetCharMVPValue reads this value, so this
		/// should run first, otherwise the rank reads as 0.
		/// </summary>
		public void SetFinalRankInfo()
		{
				m_charsList.Sort(SortScoreChars);
				for (int i = 0; i < m_charsList.Count; i++)
				{
						m_charsList[i].GetComponent<PacObjInfo>().SetInfo(PacObjInfo.FINALRANK, i + 1);
				}
		}
		
		public List<GameObject> GetCharMVPValue()
		{
				m_charsList.Sort(SortMVPValue);
				return m_charsList;
		}
		
		private int SortMVPValue(GameObject go1, GameObject go2)
		{
				PacObjInfo info1 = go1.GetComponent<PacObjInfo>();
				PacObjInfo info2 = go2.GetComponent<PacObjInfo>();
				if (info1 == null || info2 == null)
				{
						return 0;
				}
				// With final rank 1, 4 kills, 2 deaths and a legendary score of 5, the value is 51
				// − 1 + 12 − 2 + 5 = 65; a higher value sorts first and ties fall back to score.
				int mvp1 = 51 - info1.GetInfo(PacObjInfo.FINALRANK, 0) + info1.GetInfo(PacObjInfo.KILLCOUNT, 0) * 3 - info1.GetInfo(PacObjInfo.DEADCOUNT, 0) * 1 + info1.GetInfo(PacObjInfo.LEGENDARYSCORE, 0);
				int mvp2 = 51 - info2.GetInfo(PacObjInfo.FINALRANK, 0) + info2.GetInfo(PacObjInfo.KILLCOUNT, 0) * 3 - info2.GetInfo(PacObjInfo.DEADCOUNT, 0) * 1 + info2.GetInfo(PacObjInfo.LEGENDARYSCORE, 0);
				if (mvp1 > mvp2)
				{
						return -1;
				}
				if (mvp1 < mvp2)
				{
						return 1;
				}
				if (info1.GetInfo(PacObjInfo.SCORE, 0) > info2.GetInfo(PacObjInfo.SCORE, 0))
				{
						return -1;
				}
				if (info1.GetInfo(PacObjInfo.SCORE, 0) < info2.GetInfo(PacObjInfo.SCORE, 0))
				{
						return 1;
				}
				return 0;
		}
		
		public List<GameObject> GetCharDeadRank()
		{
				m_charsList.Sort(SortDead);
				return m_charsList;
		}
		
		/// <summary>
		/// Orders by the most deaths first, then by the higher score.
		/// </summary>
		private int SortDead(GameObject go1, GameObject go2)
		{
				PacObjInfo info1 = go1.GetComponent<PacObjInfo>();
				PacObjInfo info2 = go2.GetComponent<PacObjInfo>();
				if (info1 != null && info2 != null)
				{
						if (info1.GetInfo(PacObjInfo.DEADCOUNT, 0) > info2.GetInfo(PacObjInfo.DEADCOUNT, 0))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.DEADCOUNT, 0) < info2.GetInfo(PacObjInfo.DEADCOUNT, 0))
						{
								return 1;
						}
						if (info1.GetInfo(PacObjInfo.SCORE, 0) > info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return -1;
						}
						if (info1.GetInfo(PacObjInfo.SCORE, 0) < info2.GetInfo(PacObjInfo.SCORE, 0))
						{
								return 1;
						}
						return 0;
				}
				return 0;
		}
		
		private string GetRandomName()
		{
				// A new Random on each call; the loop keeps drawing indices until it finds one not
				// in m_randomIndex, then records it.
				Random random = new Random();
				for (; ; )
				{
						int index = random.Next(0, m_randomNames.Length);
						if (!m_randomIndex.Contains(index))
						{
								m_randomIndex.Add(index);
								return m_randomNames[index];
						}
				}
		}
		
		/// <summary>
		/// Destroys every registered object and empties the tracking state, but keeps the root, the
		/// loaded tables and the names themselves.
		/// </summary>
		public void ClearAllCharacter()
		{
				foreach (GameObject go in m_dicChar.Values)
				{
						UnityEngine.Object.Destroy(go);
				}
				m_dicChar.Clear();
				m_mainRole = null;
				m_charsList.Clear();
				m_randomIndex.Clear();
		}
		
		/// <summary>
		/// Each score lookup below returns the first growth row whose threshold is above the score;
		/// with thresholds 100, 300 and 600, a score of 250 picks the 300 row, and 600 or more
		/// matches no row and falls back to the default, here 0.
		/// </summary>
		public static int GetAtkPlusByScore(int score)
		{
				for (int i = 0; i < s_listScore.Count; i++)
				{
						if (score < s_listScore[i].score)
						{
								return s_listScore[i].atkgrowup;
						}
				}
				return 0;
		}
		
		public static float GetKillRangeByScore(int score)
		{
				for (int i = 0; i < s_listScore.Count; i++)
				{
						if (score < s_listScore[i].score)
						{
								return s_listScore[i].killrange;
						}
				}
				return 0f;
		}
		
		/// <summary>
		/// Returns the effectid of the matching growth row, or 0 past the last threshold.
		/// </summary>
		public static int GetScoreAt(int score)
		{
				for (int i = 0; i < s_listScore.Count; i++)
				{
						if (score < s_listScore[i].score)
						{
								return s_listScore[i].effectid;
						}
				}
				return 0;
		}
		
		public static float GetScaleByScore(int score)
		{
				for (int i = 0; i < s_listScore.Count; i++)
				{
						if (score < s_listScore[i].score)
						{
								return s_listScore[i].scale;
						}
				}
				return 0f;
		}
		
		public static float GetMoveSpeedByScore(int score)
		{
				for (int i = 0; i < s_listScore.Count; i++)
				{
						if (score < s_listScore[i].score)
						{
								return s_listScore[i].movespeed;
						}
				}
				return 0f;
		}
		
		public static float GetCameraScaleByScore(int score)
		{
				for (int i = 0; i < s_listScore.Count; i++)
				{
						if (score < s_listScore[i].score)
						{
								return s_listScore[i].camerascale;
						}
				}
				return 0f;
		}
		
		/// <summary>
		/// Returns the 0-based index of the matching row, so a score below the first threshold
		/// gives 0, while a score past every threshold returns 1.
		/// </summary>
		public static int GetLevelByScore(int score)
		{
				for (int i = 0; i < s_listScore.Count; i++)
				{
						if (score < s_listScore[i].score)
						{
								return i;
						}
				}
				return 1;
		}
		
		/// <summary>
		/// Unlike the other lookups, the fallback past the last threshold is 1 rather than 0.
		/// </summary>
		public static float GetGrowFactorByScore(int score)
		{
				for (int i = 0; i < s_listScore.Count; i++)
				{
						if (score < s_listScore[i].score)
						{
								return s_listScore[i].playergrowfactor;
						}
				}
				return 1f;
		}

}
