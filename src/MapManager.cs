/*
 * Loads a map's JSON from a bytes resource and parses it into a Pacman.Map. It then builds a
 * walk-weight grid from the map's per-cell heights and spawns a MapView object that renders the
 * tiles. CreateMap clears m_Loaded, and OnMapLoaded sets it back to true, so callers can poll that
 * flag to know when the map is ready. OnMapLoaded also asks for the colour shader once, and the
 * loaded shader comes back later through OnColorShaderLoaded. ReleaseMap disposes the weight grid
 * and destroys the root object.
 */
using System;
using System.Text;
using UnityEngine;
using Pacman;


public class MapManager : Singleton<MapManager> {
    public Pacman.PacmanState m_pacmanState;
    /// <summary>
    /// Cell weights fed to the PacmanState. CanUsePosition treats only NOWALK as blocked, so every
    /// other weight counts as usable.
    /// </summary>
    public static int NOWALK = int.MinValue;
    public static int SMALLBEAN = 5000;
    public static int BIGBEAN = 50000;
    public static int NOBEAN = 500;
    public static int PLAY = -1000;
    public static int EATER = -5000;
    public Map Current
    {
        get;
        private set;
    }

    public int ID
    {
        get;
        private set;
    }

    public GameObject MapRoot;
	public Material m_Mat;
	public Shader m_shader;
	public Shader m_ColorShaderColor;
    public bool m_Loaded;
    public void CreateMap(int mapID)
    {
        // Stays false until OnMapLoaded runs, which keeps the transition produces' polling loops
        // waiting.
        m_Loaded = false;
        ID = mapID;
        // Map 3, for example, reads "Bytes/3.bytes", and the bytes are decoded as UTF-8 JSON text.
        byte[] data = Singleton<ResourceManager>.GetInstance().LoadFileByteSync("Bytes/" + mapID + ".bytes");
        Current = Map.Load(Encoding.UTF8.GetString(data));
        // Must run after Current is assigned, because it reads the map's size and height cache.
        CreateLogicMap();
        MapRoot = new GameObject("GameMap");
		MapView view = MapRoot.AddComponent<MapView>();
		view.CreateObject(Current);
    }

    public void OnMapLoaded()
    {
		// Expects child 0 of MapRoot to carry a MeshRenderer; Unity's renderer.material returns
		// that renderer's own material instance.
		GameObject back= MapRoot.transform.GetChild(0).gameObject;
		MeshRenderer render= back.GetComponent<MeshRenderer>();
		m_Mat = render.material;
		m_shader = m_Mat.shader;
		// The colour shader is requested only while none is held, so later maps reuse the first
		// one.
		if(null == m_ColorShaderColor)
		{
			GameObject shaderLoaderObj = new GameObject();
			MapShaderLoadComponent shaderLoader= shaderLoaderObj.AddComponent<MapShaderLoadComponent>();
			shaderLoader.LoadImm<Shader>("shader/MapColorShader.shader" ,"default");
		}
        // Marked loaded without waiting for the shader request to finish.
        m_Loaded = true;
    }

	public void OnColorShaderLoaded(Shader shader)
	{
		m_ColorShaderColor = shader;
	}

	public void SetMapNormal()
	{
	}

	public void SetMapColor()
	{
	}

    public void ReleaseMap()
    {
        Current = null;
        // Only valid after CreateMap, since m_pacmanState is created there.
        m_pacmanState.Dispose();
        UnityEngine.Object.Destroy(MapRoot);
        MapRoot = null;
    }

    private void CreateLogicMap()
    {
        m_pacmanState = new PacmanState(Current.Width, Current.Height);
        // One weight per cell, in the same row-major x + y * Width order as the height cache.
        int[] weights = new int[Current.heightCache_.Length];
        for(int n = 0; n < Current.heightCache_.Length; n++)
        {
            // A cell with total height 0 is walkable and gets NOBEAN; any other height gets
            // NOWALK. For example, heights [0, 2, 0] become weights [500, int.MinValue, 500].
            if(Current.heightCache_[n] == 0)
            {
                weights[n] = NOBEAN;
            }
            else
            {
                weights[n] = NOWALK;
            }
        }
        m_pacmanState.SetWeightMap(weights, 0);
    }


    public Position VectorToPosition(Vector3 vec)
    {
        // Map Y grows along world -Z and world height is dropped, so world (3, 0, -7) becomes
        // Position(3, 7).
        return new Position(vec.x, -vec.z);
    }

    public Vector3 PositionToVector(Position position)
    {
        // Places the point at a fixed world height of 5 and maps Y back to -Z.
        return new Vector3(position.X, 5, -position.Y);
    }

    /// <summary>
    /// this position can used
    /// </summary>
    public bool CanUsePosition(int X,int Y)
    {
        // Like the Position overload, anything except NOWALK is usable.
        if(m_pacmanState.GetWeight(X,Y)!=NOWALK)
        {
            return true;
        }
        return false;
    }

    public bool CanUsePosition(Position position)
    {
        // Same rule as the int overload.
        if (m_pacmanState.GetWeight(position.X, position.Y) != NOWALK)
        {
            return true;
        }
        return false;
    }
}
