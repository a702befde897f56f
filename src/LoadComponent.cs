/*
 * Per-object front end for loads: Load and LoadImm record a name-to-file entry and pass the
 * request, with this component and the name, to ResourceManager. The OnLoaded callbacks store each
 * result under its name, GameObjects also being parented here. Unload destroys loaded GameObjects
 * and tells ResourceManager, and OnDestroy unloads every name.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Debugger = CLogger.Debugger;

public class LoadComponent : MonoBehaviour
{
    public static string DefaultLoadName = "default";
    public int m_iId;
    /// <summary>
    /// Shared by all instances; each constructor takes the next value, so ids start at 0 and are
    /// unique within a run.
    /// </summary>
    static protected int s_iLoadID;

    /// <summary>
    /// Filled when a request is made, before its asset arrives.
    /// </summary>
    protected Dictionary<string,string> m_dicLoadMap = new Dictionary<string, string>();
    /// <summary>
    /// Filled by the callbacks, so a name can be in m_dicLoadMap but not yet here while loading.
    /// </summary>
    protected Dictionary<string, UnityEngine.Object> m_dicLoadedMap = new Dictionary<string, UnityEngine.Object>();

    public LoadComponent()
    {
        m_iId = s_iLoadID;
        s_iLoadID++;
    }
    virtual public void OnDestroy()
    {
        UnloadAll();
    }

    public void Load(string file, Type type = null, string name = "default")
    {
        // Each name holds one request; a second one under the same name is logged and dropped
        // until Unload frees it.
        if (m_dicLoadMap.ContainsKey(name) )
        {
            Debugger.LogError("Load obj name hased :", name);
            return;
        }
        m_dicLoadMap[name] = file;

        if (null == type)
        {
            // GameObject makes LoadC look up the file's own bundle rather than its folder's.
            type = typeof(GameObject);
        }

        ResourceManager.GetInstance().LoadAsy(file, type, this, name);
    }

    public void LoadImm(string file, Type type = null, string name = "default")
    {
        if (m_dicLoadMap.ContainsKey(name))
        {
            Debugger.LogError("Load obj name hased :", name);
            return;
        }
        m_dicLoadMap[name] = file;

        if (null == type)
        {
            type = typeof(GameObject);
        }
        ResourceManager.GetInstance().LoadImm(file, type, this, name);
    }

    public void Load<T>(string file, string name = "default")
    {
        Load(file, typeof(T), name);
    }

    public void LoadImm<T>(string file, string name = "default")
    {
        LoadImm(file, typeof(T), name);
    }


    public virtual void OnLoadedGameObject(GameObject obj, string file, string name)
    {
        m_dicLoadedMap[name] = obj;

        // worldPositionStays false keeps the object's local transform, so it sits relative to this
        // object.
        obj.transform.SetParent(gameObject.transform, false);
        obj.name = name;
    }

    public virtual void OnLoadedSprite(Sprite sp, string file, string name)
    {
        m_dicLoadedMap[name] = sp;
    }
    public virtual void OnLoadedAudioClip(AudioClip clip, string file, string name)
    {
        m_dicLoadedMap[name] = clip;
    }
    public virtual void OnLoadedTexture(Texture texture, string file, string name)
    {
        m_dicLoadedMap[name] = texture;
    }
    public virtual void OnLoadedMaterial(Material material, string file, string name)
    {
        m_dicLoadedMap[name] = material;
    }
    public virtual void OnLoadedShader(Shader s, string file, string name)
    {
        m_dicLoadedMap[name] = s;
    }
    public virtual void UnloadAll()
    {
        // Keys are copied because Unload removes them from the dictionary.
        foreach (string name in new List<string>(m_dicLoadMap.Keys))
        {
            Unload(name);
        }
    }

    public virtual void Unload(string name = "default")
    {
        if (!m_dicLoadMap.ContainsKey(name))
        {
            Debugger.LogError("Unload obj name not hased :", name);
            return;
        }

        if (m_dicLoadedMap.ContainsKey(name))
        {
            // Only GameObject instances are destroyed here; other assets are left to
            // ResourceManager.UnLoad.
            if (m_dicLoadedMap[name] is GameObject)
            {
                GameObject.Destroy(m_dicLoadedMap[name]);
            }
        }
        ResourceManager.GetInstance().UnLoad(m_dicLoadMap[name], this, name);
        
        m_dicLoadMap.Remove(name);
        m_dicLoadedMap.Remove(name);


    }

    public bool IsLoadByName(string value)
    {
        return m_dicLoadMap.ContainsKey(value);
    }

}
