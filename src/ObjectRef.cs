/*
 * Tracks one loaded object and the dependency bundles it holds; each AddDependency raises a
 * DependencyRef count that OnDestroy later lowers once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectRef
{
    public int m_iRef;
    public Object m_kObject;
    public List<string> m_listDependency = new List<string>();
    public LoadState m_eLoadState;
    public void OnDestroy()
    {
        if (null!=m_kObject)
        {
            if (m_kObject is GameObject)
            {
                // A GameObject is only dropped, since Resources.UnloadAsset does not accept
                // GameObjects.
                m_kObject = null;
            }
            else
            {
                Resources.UnloadAsset(m_kObject);

                m_kObject = null;
            }
        }
        foreach (string file in m_listDependency)
        {
            Singleton<ResourceManager>.GetInstance().m_kLoad.m_dicDependencyRef[file].m_iRef--;
            
        }
    }
    public void AddDependency(string file, DependencyRef dr)
    {
        m_listDependency.Add(file);

        dr.m_iRef++;
    }
}
