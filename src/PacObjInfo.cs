/*
 * Defines the string keys under which per-object state is stored in the InfoComponent key-value
 * store and read or written through GetInfo<T> and SetInfo<T>. Examples are WANTDIR and
 * ANIMATIONSTATE in BaseMoveControl and TID in PreLoad. Every value here is distinct, so no two
 * fields share an entry.
 */
using UnityEngine;

public class PacObjInfo : InfoComponent {
	/// <summary>
	/// The fields are static but not readonly, so reassigning one changes the key for every reader
	/// and writer at once.
	/// </summary>
	public static string ID = "id";
	public static string TID = "tid";
	public static string MODEL = "model";
	public static string SPEED = "speed";
	public static string SPEEDPLUS = "speedPlus";
	public static string POSITION = "position";
	
	public static string DEAD = "dead";
	public static string HP = "hp";
	public static string ATTACK = "attack";
    public static string TRANSID = "transformid";
	public static string GODMODE = "godmode";
	public static string SCARED = "scared";
	public static string READYEAT = "readyeat";
	
	public static string SCORE = "score";
	public static string EATEDSCORE = "eatedscore";
	public static string EATEDTRANS = "eatedtrans";
	
	public static string U3DANIM = "u3danim";
	public static string AISTATE = "aiState";
	public static string AIDEST = "aiDest";
	
	public static string EMOTIONSTATE = "emotion";
	
	/// <summary>
	/// The string value, not the field name, is what gets stored. ANIMATIONRECTION, SKILLID,
	/// SCORETOTAL and FINALRANK must keep their exact string values, or lookups made under the
	/// current strings will no longer match.
	/// </summary>
	public static string ANIMATIONRECTION = "animaitondirection";
	public static string ANIMATIONSTATE = "animationstate";
	
	public static string SKILLID = "skilled";
	public static string CWEIGHT = "cweight";
	public static string NAME = "name";
	
	public static string WANTDIR = "wantDir";

    public static string KILLCOMBO = "killCombo";
    public static string DEADCOUNT = "deadCount";
    public static string KILLCOUNT = "killCount";
    public static string SCORETOTAL = "scoreCount";
    public static string MAXKILLCOMBO = "maxKillCombo";

    public static string LEGENDARYSCORE = "LegendaryScore";
    public static string LEGENDARYCOUNT = "LegendaryCount";

    public static string FINALRANK = "FianlRank";

    public static string CDFSJC = "CDFSJC";
    public static string CSNQ = "CSNQ";
    public static string NQJSJC = "NQJSJC";
    public static string DEADNQ = "DEADNQ";
    public static string DEADNQPLUS = "DEADNQPLUS";
    public static string EATNQPLUS = "EATNQPLUS";
    public static string JSBD = "JSBD";
    public static string BDBH = "BDBH";
    public static string JSHQ = "JSHQ";
    public static string KILLRANGE = "KILLRANGE";
    public static string BOOMKILL = "BOOMKILL";
    public static string ISSTUN = "ISSTUN";
}
