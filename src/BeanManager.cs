/*
 * Tracks bean objects by unique ID, building them from the object pool or from the widget config's
 * model and returning them to the pool on removal or when leaving. Static beans are registered on
 * a map grid cell as small or big beans, depending on whether their config has a skill. Moving
 * beans pass that grid registration to a move component instead. A random refresh collects empty
 * cells near the main role and scatters beans over them without reusing a cell.
 */
using UnityEngine;

using System.Collections.Generic;
using System;

public class BeanManager : Singleton<BeanManager>
{
    private List<int> m_beanIDList;
    private List<int> m_probabilityList;
    private List<int> m_quantityList;
    private float[] m_randomPp;
    /// <summary>
    /// Shared as a static; it is created by whichever of Init or the file-based CreateBean runs
    /// first.
    /// </summary>
    public static GameObject m_beanRoot;

    /// <summary>
    /// Keyed by the bean's unique ID; CreateBean returns an existing entry instead of building a
    /// duplicate.
    /// </summary>
    public Dictionary<ulong, GameObject> m_dicBean = new Dictionary<ulong, GameObject>();

    private float m_lastRefreshTime = 0;
    private int m_refreshTime = 60;
    private int m_refreshRadius = 8;

    private BeanRefreshResolution m_beanRefreshManager = new BeanRefreshResolution();

    public void Init()
    {
        // Only the first call builds the root and initialises the refresh helper; later calls
        // reactivate the existing root.
        if (m_beanRoot == null)
        {
            m_beanRefreshManager.Init();
            m_beanRoot = new GameObject("Beans");
        }
        else
        {
            m_beanRoot.SetActive(true);
        }
        m_beanRefreshManager.GetInMap();
    }

    /// <summary>  
    /// 创建豆子
    /// </summary>  
    /// <param name="SID">豆子唯一ID</param>  
    /// <param name="TID">豆子配置ID</param>  
    /// <param name="bLoad">是否加载模型</param>  
    /// <returns>返回豆子GameObject</returns>  
    public GameObject CreateBean(ulong SID, int TID, bool bLoad = true)
    {
        GameObject bean = null;
        // A repeated SID returns the registered object unchanged, ignoring TID and bLoad.
        if (m_dicBean.TryGetValue(SID, out bean))
        {
            return bean;
        }
        if (bLoad)
        {
            // Pool reuse is tried only when a model is wanted; a pooled object already carries its
            // components, so only its ID and per-bean fields are reset.
            bean = Singleton<GameObjPool>.GetInstance().GetCanUse(EObjType.eBean, TID);
            if (bean != null)
            {
                PacObjInfo pooledInfo = bean.GetComponent<PacObjInfo>();
                pooledInfo.SetInfo(PacObjInfo.ID, SID);
                SetBeanInfo(TID, pooledInfo);

                m_dicBean[SID] = bean;
                return bean;
            }
        }

        Pro.widgetConfig config = ConfigManager.GetConfig().widget(TID);
        string bundleName = config.model;

        // Fallback path: builds a fresh object named after the config ID and attaches the info and
        // dead components once.
        bean = CreateBean(bundleName, TID.ToString(), bLoad);
        m_dicBean[SID] = bean;

        PacObjInfo beanInfo = bean.AddComponent<PacObjInfo>();
        beanInfo.SetInfo(PacObjInfo.ID, SID);
        beanInfo.SetInfo(PacObjInfo.TID, TID);
        SetBeanInfo(TID, beanInfo);

        bean.AddComponent<DeadComponent>();

        return bean;
    }

    protected GameObject CreateBean(string file, string name, bool bLoad)
    {
        GameObject beanObj = new GameObject();
        // Covers calls that arrive before Init, so every new bean still gets a parent.
        if (m_beanRoot == null)
        {
            m_beanRoot = new GameObject("Beans");
            m_beanRefreshManager.Init();
        }
        beanObj.transform.parent = m_beanRoot.transform;
        beanObj.name = name;
        if (bLoad)
        {
            GraphicComponent graphicComponent = beanObj.AddComponent<GraphicComponent>();
            graphicComponent.Load(file, typeof(GameObject), "default");
        }
        return beanObj;
    }

    protected void SetBeanInfo(int TID, PacObjInfo info)
    {
        // Resets state a pooled bean may carry from its previous use, then copies score and skill
        // from the widget config.
        info.SetInfo(PacObjInfo.ATTACK, 0);

        info.SetInfo(PacObjInfo.EATEDSCORE, ConfigManager.GetConfig().widget(TID).value);

        info.SetInfo(PacObjInfo.SKILLID, ConfigManager.GetConfig().widget(TID).skillid);

        info.SetInfo(PacObjInfo.DEAD, false);
    }

    public GameObject CreateBean(int TID, Pacman.Position position)
    {
        ulong ID = ObjType.GetInstance().GetTypeCanUseID(EObjType.eBean);

        GameObject bean = CreateBean(ID, TID, true);

        int skillId = ConfigManager.GetConfig().widget(TID).skillid;
        int gridType = MapManager.SMALLBEAN;
        // A config skill ID of zero marks an ordinary bean; any other value registers the cell as
        // a big bean.
        if (skillId != 0)
        {
            gridType = MapManager.BIGBEAN;
        }

        Singleton<MapManager>.GetInstance().m_pacmanState.UpdateItem(ID, position.X, position.Y, gridType);

        bean.transform.position = Singleton<MapManager>.GetInstance().PositionToVector(position);

        return bean;
    }

    public void CreateMoveBean(int TID, Vector3 createPosition, Pacman.Position targetPosition)
    {
        ulong ID = ObjType.GetInstance().GetTypeCanUseID(EObjType.eBean);

        GameObject bean = CreateBean(ID, TID, true);

        int skillId = ConfigManager.GetConfig().widget(TID).skillid;
        int gridType = MapManager.SMALLBEAN;
        if (skillId != 0)
        {
            gridType = MapManager.BIGBEAN;
        }

        // The grid is not updated here; the ID and grid type are passed to the move component
        // along with the target.
        bean.transform.position = createPosition;
        BeanMoveComponet beanMove = bean.GetComponent<BeanMoveComponet>();
        // A pooled bean may already hold a move component, so it is reused and re-enabled.
        if (beanMove == null)
        {
            beanMove = bean.AddComponent<BeanMoveComponet>();
        }
        beanMove.enabled = true;
        beanMove.MoveToTarget(targetPosition, ID, gridType, 10f);
    }

    private int GetRandomBeanIndex()
    {
        // Cumulative weight walk: with weights 0.2, 0.5, 0.3 and a draw of 600, the running sum
        // gives 200 then 700, so index 1 is returned; -1 comes back if the weights sum below the
        // draw.
        int draw = UnityEngine.Random.Range(1, 1000);
        float cumulative = 0;
        for (int i = 0; i < m_randomPp.Length; i++)
        {
            cumulative += m_randomPp[i];
            if ((int)(cumulative * 1000) >= draw)
                return i;
        }
        return -1;
    }

    private void LoadConfig()
    {
    }

    public void Update()
    {
        m_beanRefreshManager.Update();
    }

    public void ImmRefresh()
    {
        m_beanRefreshManager.ImmRefresh();
    }

    public void RefreshBean()
    {
        m_lastRefreshTime = Time.time;

        PacObjInfo roleInfo = SingletonComponent<CharManager>.GetInstance().m_mainRole.GetComponent<PacObjInfo>();

        Pacman.Position position = roleInfo.GetInfo(PacObjInfo.POSITION, new Pacman.Position());

        // Searches empty cells within the refresh radius, capping results at (8+1)*(8+1)=81 for
        // the default radius of 8.
        int posCount = Singleton<MapManager>.GetInstance().m_pacmanState.GetNearPositions(MapManager.NOBEAN, position.X, position.Y, m_refreshRadius, (m_refreshRadius + 1) * (m_refreshRadius + 1));

        Pacman.Position[] origPositions = Singleton<MapManager>.GetInstance().m_pacmanState.GetPositions(posCount);

        CreateRandomBean(origPositions, posCount);
    }

    public void CreateRandomBean(Pacman.Position[] origPositions, int totalCount)
    {
        Dictionary<int, int> listPosition = new Dictionary<int, int>();

        int minPosIndex = 0;
        for (int i = 0; i < m_randomPp.Length - 1; i++)
        {
            int id = m_beanIDList[i];
            // Each type gets its weight times 1000 attempts, e.g. a weight of 0.05 gives up to 50
            // beans if cells remain.
            int count = (int)(m_randomPp[i] * 1000);

            int skillId = ConfigManager.GetConfig().widget(id).skillid;
            // Once a skill bean type is reached with more than four cells left, the first three
            // slots are excluded from this and every later draw.
            if (skillId != 0 && totalCount > 4)
            {
                minPosIndex = 3;
            }

            for (int t = 0; t < count; t++)
            {
                // No free position is left to draw from: the scatter ends.
                if (totalCount <= minPosIndex)
                {
                    return;
                }
                // Swap-remove sampling: listPosition remaps a picked slot to the current last
                // slot (or to what that slot was remapped to), so each free position is used at
                // most once without shuffling the array.
                int slot = UnityEngine.Random.Range(minPosIndex, totalCount);
                int posIndex;
                if (!listPosition.TryGetValue(slot, out posIndex))
                {
                    posIndex = slot;
                }
                int last;
                // Example with five cells: picking slot 1 uses cell 1 and maps slot 1 to cell 4;
                // picking slot 1 again then uses cell 4 and remaps it to cell 3.
                listPosition[slot] = listPosition.TryGetValue(totalCount - 1, out last) ? last : totalCount - 1;
                totalCount--;

                GameObject bean = CreateBean(id, origPositions[posIndex]);

                bean.AddComponent<BeanScaleComponent>();

                // With fewer than three cells left the current type stops, and the next type
                // returns as soon as the count reaches minPosIndex.
                if (totalCount < 3)
                {
                    break;
                }
            }
        }
    }

    public void RemoveBean(GameObject obj)
    {
        PacObjInfo info = obj.GetComponent<PacObjInfo>();
        ulong ID = info.GetInfo(PacObjInfo.ID, (ulong)0);
        // A bean without an ID reads 0; the object goes back to the pool under its config ID.
        m_dicBean.Remove(ID);

        Singleton<GameObjPool>.GetInstance().SetUnUse(EObjType.eBean, info.GetInfo(PacObjInfo.TID, 0), obj);
    }

    public void Out()
    {
        var beanEnumerator = m_dicBean.GetEnumerator();
        while (beanEnumerator.MoveNext())
        {
            // Destroyed objects compare equal to null and are skipped, as are objects without
            // info; the dictionary is cleared only after enumeration, since removing entries
            // during it would throw.
            if (beanEnumerator.Current.Value != null)
            {
                PacObjInfo info = beanEnumerator.Current.Value.GetComponent<PacObjInfo>();
                if(info != null)
                {
                    Singleton<GameObjPool>.GetInstance().SetUnUse(EObjType.eBean, info.GetInfo(PacObjInfo.TID, 0), beanEnumerator.Current.Value);
                }                
            }
        }
        m_dicBean.Clear();
    }
}
