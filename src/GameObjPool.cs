/*
 * Keeps released game objects for reuse, grouped by object type and then by a tid key, with each
 * group held in a set so an object is stored once. SetUnUse returns an object to its group, and
 * GetCanUse takes any one back out and reactivates it, or returns null for an empty or unknown
 * group. Beans are only moved far away with movement disabled; other objects are reparented under
 * a lazily created POOLROOT and deactivated. ReleaseAll destroys every pooled object and empties
 * the pool.
 */
using UnityEngine;
using Pro;
using System.Collections.Generic;

public class GameObjPool : Singleton<GameObjPool>
{
    public Dictionary<EObjType, Dictionary<int, HashSet<GameObject>>> m_Pool = new Dictionary<EObjType, Dictionary<int, HashSet<GameObject>>>();
    public GameObject m_PoolRoot;

	/// <summary>
	/// Pooled beans are parked at this distant point instead of being deactivated.
	/// </summary>
	static Vector3 beanPos = new Vector3(-100000, -100000, -100000);

    public void SetUnUse(EObjType type,int tid,GameObject obj)
    {
        Dictionary<int, HashSet<GameObject>> items;

        if(!m_Pool.TryGetValue(type,out items))
        {
            items = new Dictionary<int, HashSet<GameObject>>();
            m_Pool.Add(type,items);
        }

        HashSet<GameObject> objs;
        if (!items.TryGetValue(tid, out objs))
        {
            objs = new HashSet<GameObject>();
            items.Add(tid, objs);
        }

        // Add returns false for an object already in the set, so releasing it twice changes
        // nothing.
        if (objs.Add(obj))
        {
			PacObjInfo objInfo = obj.GetComponent<PacObjInfo>();
			if(objInfo != null)
			{
				ulong id = objInfo.GetInfo<ulong>(PacObjInfo.ID,0);
				if(id != 0 && ObjType.GetTypeByID(id) == EObjType.eBean)
				{
					// A bean keeps its parent and active state and stays at beanPos until the
					// caller moves it after GetCanUse.
					obj.transform.position = beanPos;
					BeanMoveComponet beanComponet = obj.GetComponent<BeanMoveComponet>();
					if(beanComponet != null)
					{
						beanComponet.enabled = false;
					}
					return;
				}
			}
            obj.transform.SetParent(GetPoolRoot().transform);
            obj.SetActive(false);
        }
        
    }

    public GameObject GetPoolRoot()
    {
        if (m_PoolRoot == null)
        {
            m_PoolRoot = new GameObject();
            m_PoolRoot.name = "POOLROOT";
        }
        return m_PoolRoot;
    }

	public GameObject GetCanUse(EObjType type,int tid)
    {
        Dictionary<int, HashSet<GameObject>> items;
        HashSet<GameObject> objs;
        if (m_Pool.TryGetValue(type,out items) && items.TryGetValue(tid,out objs))
        {
			if(objs.Count < 1)
			{
				return null;
			}
            // Which object comes out depends on set enumeration, not on release order.
            HashSet<GameObject>.Enumerator ie = objs.GetEnumerator();
            ie.MoveNext();
            GameObject obj = ie.Current;
            objs.Remove(obj);
            obj.SetActive(true);
            return obj;
        }

        return null;
    }

    public void ReleaseAll()
    {
        foreach (Dictionary<int, HashSet<GameObject>> items in m_Pool.Values)
        {
            foreach (HashSet<GameObject> objs in items.Values)
            {
                foreach (GameObject obj in objs)
                {
                    GameObject.Destroy(obj);
                }
            }
        }
        m_Pool.Clear();
    }
}
