/*
 * Spawns beans near the main character on timers. Init loads each refresh config from 101 to 149
 * that exists. GetInMap reads the current map's refresh scheme and runs each scheme once, and
 * Update then reruns any scheme whose cooldown has passed since its last run. A run gathers NOBEAN
 * cells around the main character and places the configured count of each bean type on distinct
 * random cells.
 */
using UnityEngine;
using System.Collections.Generic;


public class BeanRefreshResolution {

	public class BeanRefreshInfo{
		int refreshID;
		/// <summary>
		/// m_beanIDList and m_beanCount are parallel: entry i gives a bean type and how many of it
		/// to place.
		/// </summary>
		public List<int> m_beanIDList;
		public List<int> m_beanCount;  
		public int m_refreshTime = 60;
		public int m_refreshRadius = 8;
		/// <summary>
		/// Stays at -1 until the first run, after which RefreshBean stamps it with Time.time.
		/// </summary>
		public float m_lastRefreshTime = -1.0f;

	}

	public List<int> m_refreshScheme;

	public Dictionary<int, BeanRefreshInfo> m_beanRefreshDic = new Dictionary<int, BeanRefreshInfo>();
	public void Init()
	{
		for(int i = 101; i < 150; i++)
		{
			if(ConfigManager.GetConfig().has_refresh(i))
			{
				LoadConfig(i);
			}
		}
	}

	public void GetInMap()
	{
		int mapID = Singleton<MapManager>.Instance.ID;
		Pro.battlecapterConfig bcConfig = ConfigManager.GetConfig().battlecapter(mapID);

		// GetInMap must run before Update, since NormalRefresh reads this list; every ID in it
		// must also have been loaded by Init, or the dictionary lookups throw.
		m_refreshScheme = new List<int>(bcConfig.refreshtype);

        ImmRefresh();
    }


	void LoadConfig(int refreshID)
	{
		BeanRefreshInfo beanInfo = new BeanRefreshInfo();
		Pro.refreshConfig bfConfig = ConfigManager.GetConfig().refresh(refreshID);


		beanInfo.m_beanIDList = new List<int>(bfConfig.beanid);
        beanInfo.m_beanCount = new List<int>(bfConfig.probability);

		beanInfo.m_refreshTime = bfConfig.colddown;
		beanInfo.m_refreshRadius = bfConfig.radius;

		m_beanRefreshDic[refreshID] = beanInfo;
	}


	public void Update()
	{
        NormalRefresh();
	}

	public void ImmRefresh()
	{
        for(int i = 0; i < m_refreshScheme.Count ; i++)
        {
			RefreshBean(m_refreshScheme[i]);
        }
	}

	public void NormalRefresh()
	{
		for(int i = 0; i < m_refreshScheme.Count ; i++)
		{
			
			BeanRefreshInfo rBri = m_beanRefreshDic[m_refreshScheme[i]];
			// Example: with a cooldown of 60 and a last run at 100 s, the next run happens on the
			// first frame after 160 s.
			if(Time.time - rBri.m_lastRefreshTime > rBri.m_refreshTime)
			{
                RefreshBean(m_refreshScheme[i]);
			}
		}
	}

    public void RefreshBean(int refreshID)
    {
		BeanRefreshInfo bri = m_beanRefreshDic[refreshID];
		// The stamp is set before any checks, so a run that finds no cells still waits a full
		// cooldown.
		bri.m_lastRefreshTime = Time.time;

        GameObject mainRole = SingletonComponent<CharManager>.Instance.m_mainRole;

        PacObjInfo pacInfo = mainRole.GetComponent<PacObjInfo>();

        Pacman.Position rolePosition = pacInfo.GetInfo<Pacman.Position>(PacObjInfo.POSITION, new Pacman.Position());

        int nearCount = MapManager.Instance.m_pacmanState.GetNearPositions(MapManager.NOBEAN ,rolePosition.X, rolePosition.Y, bri.m_refreshRadius, (bri.m_refreshRadius+1)*(bri.m_refreshRadius + 1));

         Pacman.Position[] origPosition = MapManager.Instance.m_pacmanState.GetPositions(nearCount);

        if(nearCount <= 0)
            return;

        CreateRandomBean(origPosition, nearCount, bri);
    }

    public void CreateRandomBean(Pacman.Position[] origPositions, int totalCount, BeanRefreshInfo bri )
    {
       Dictionary<int, int> remap = new Dictionary<int, int>();

        // The first three slots are left out of the draw unless four or fewer cells were found:
        // with 10 cells, slots 3–9 can be drawn, so at most 7 beans are placed.
        int firstSlot = 3;
        if (totalCount - 1 <= 3)
        {
            firstSlot = 0;
        }
        for(int i = 0; i < bri.m_beanCount.Count ; i++)
        {
            int beanType = bri.m_beanIDList[i];
            int beanCount = bri.m_beanCount[i];
            for(int j = 0; j < beanCount; j ++)
            {
                // No slot is left to draw from: the refresh ends.
                if (totalCount <= firstSlot)
                {
                    return;
                }
                // This is a partial Fisher-Yates draw over the slots from firstSlot to the last
                // unused one: the chosen slot is remapped to the last unused index, so no cell is
                // picked twice.
                int slot = Random.Range(firstSlot, totalCount);
                int cellIndex;
                if(!remap.TryGetValue(slot, out cellIndex))
                {
                    cellIndex = slot;
                }

                int last;
                // Example with 10 cells: slot 5 is drawn, cell 5 is used, remap[5] becomes 9 and
                // the count drops to 9; if slot 5 is drawn again, cell 9 is used.
                remap[slot] = remap.TryGetValue(totalCount - 1, out last) ? last : totalCount - 1;
                totalCount --;
                GameObject bean = BeanManager.Instance.CreateBean(beanType, origPositions[cellIndex]);
                bean.AddComponent<BeanScaleComponent>();

                // The break leaves only this bean type's loop; the next type keeps drawing while
                // the count is above firstSlot.
                if (totalCount < 3)
                {
                    break;
                }
            }
        }

       
    }
}
