/*
 * Keeps a reference-counted cache of loaded assets keyed by normalized file path, passes the
 * actual loading to a LoadC component, and delivers each result to the LoadComponent callbacks
 * that asked for it. Each path has an ObjectRef holding its count, load state and loaded object.
 * Callers waiting on a path are recorded per component and name until OnLoaded answers them.
 * Update, called on the main thread, starts queued asynchronous loads up to a concurrency limit
 * and instantiates at most one pending GameObject per call. Init must run before any load, and raw
 * file and Lua bytes are read through static LoadC methods.
 */
using System;
using System.Collections.Generic;
using Debugger = CLogger.Debugger;
using System.Linq;
using UnityEngine;
using LuaInterface;

#region 资源管理器，外部可见
public class ResourceManager : Singleton<ResourceManager>
{
    protected GameObject m_kObject;
    public LoadC m_kLoad;
    /// <summary>
    /// Counts loads handed to m_kLoad that OnLoaded has not yet reported; LoadImm raises it too, so
    /// an immediate load in flight also holds back the asynchronous queue.
    /// </summary>
    public int m_iCurAsyCount;
    /// <summary>
    /// Update starts a queued load only while m_iCurAsyCount is below this, so with 1 only one load
    /// is outstanding at a time.
    /// </summary>
    protected int m_iMaxAsyCount = 1;
    public int m_iMaxInstantiateCount = 1;
    // cache资源
    public Dictionary<string, ObjectRef> m_dicGameObjectRef = new Dictionary<string, ObjectRef>();
    //资源回调
    protected Dictionary<string, Dictionary<LoadComponent, List<string>>> m_dicCallBack = new Dictionary<string, Dictionary<LoadComponent, List<string>>>();
    //待异步 
    protected Dictionary<string, Type> m_dicNeedLoad = new Dictionary<string, Type>();
    // 待实例化
    protected Dictionary<string, CallBackInfo> m_dicNeedInstance = new Dictionary<string, CallBackInfo>();

    /// <summary>
    /// Holds the arguments of a deferred DoInstantiateCallback so Update can replay it in a later
    /// frame.
    /// </summary>
    public class CallBackInfo
    {
        public LoadComponent m_kComp;
        public UnityEngine.Object m_kObj;
        public string m_sFile;
        public string m_sName;
        public CallBackInfo(LoadComponent comp, UnityEngine.Object obj, string file, string name)
        {
            m_kComp = comp;
            m_kObj = obj;
            m_sFile = file;
            m_sName = name;
        }
    }

    /// <summary>
    /// 清理不使用的资源,建议在场景切换时手动调用
    /// </summary>
    public void ClearUnuseCache()
    {
        // Keys are copied first because entries are removed while looping, which would break
        // enumeration of the live dictionary.
        List<string> keyList = new List<string>(m_dicGameObjectRef.Keys);
        foreach (string key in keyList)
        {
            ObjectRef objRef = m_dicGameObjectRef[key];
            // Only entries whose every LoadAsy or LoadImm has been matched by an UnLoad are
            // destroyed.
            if (objRef.m_iRef < 1)
            {
                objRef.OnDestroy();
                m_dicGameObjectRef.Remove(key);
            }
        }

        m_kLoad.ClearUnuseCache();
        // 再收集一次资源,防止资源没有被完全卸载
        Resources.UnloadUnusedAssets();
    }

    public void ClearUnuseCache(int abnum, int assetnum)
    {
        List<string> keyList = new List<string>(m_dicGameObjectRef.Keys);
        foreach (string key in keyList)
        {
            ObjectRef objRef = m_dicGameObjectRef[key];
            // assetnum caps removals in enumeration order: with assetnum 2 and five unreferenced
            // entries, the first two met are destroyed and three stay cached.
            if (objRef.m_iRef < 1 && assetnum > 0)
            {
                objRef.OnDestroy();
                m_dicGameObjectRef.Remove(key);
                assetnum--;
            }
        }

        m_kLoad.ClearUnuseCache(abnum);
        // 再收集一次资源,防止资源没有被完全卸载
        Resources.UnloadUnusedAssets();
    }

    public void RemoveAllNeedLoad()
    {
    }
    public void ClearAllCache()
    {
        foreach (ObjectRef objRef in m_dicGameObjectRef.Values)
        {

            if (objRef.m_kObject != null)
            {
                UnityEngine.Object.Destroy(objRef.m_kObject);
            }
        }
        m_dicGameObjectRef.Clear();
        m_dicCallBack.Clear();
        m_dicNeedLoad.Clear();
        m_dicNeedInstance.Clear();
    }

    public virtual void Init()
    {
        // The host object survives scene changes, so m_kLoad and any load it is running outlive
        // the scene that started them.
        m_kObject = new GameObject();
        m_kObject.name = "LoadNode";
        UnityEngine.Object.DontDestroyOnLoad(m_kObject);

        m_kLoad = m_kObject.AddComponent<LoadC>();
    }
    /// <summary>
    /// 异步加载
    /// </summary>
    /// <param name="path"></param>
    /// <param name="type"></param>
    /// <param name="comp"></param>
    /// <param name="name"></param>
    public void LoadAsy(string path, Type type, LoadComponent comp, string name)
    {
        string filepath = UtilityFun.FilePathStand(path);
        ObjectRef objRef;
        if(!m_dicGameObjectRef.ContainsKey(filepath))
        {
            objRef = new ObjectRef();
            m_dicGameObjectRef[filepath] = objRef;
        }
        else
        {
            objRef = m_dicGameObjectRef[filepath];
        }
        // Every request counts, even one answered from cache, so each needs a matching UnLoad
        // before ClearUnuseCache can drop the entry.
        objRef.m_iRef++;
        if (LoadState.LOADED == objRef.m_eLoadState)
        {
            NeedCallBack(comp, objRef.m_kObject, filepath, name);
            return;
        }
        // While the state is LOADING, the request is only registered; OnLoaded for the running
        // load will answer it.
        AddCallbackComp(comp, filepath, name);

        // A path is queued once, however many callers wait on it.
        if (LoadState.NOT == objRef.m_eLoadState && !m_dicNeedLoad.ContainsKey(filepath))
        {
            m_dicNeedLoad.Add(filepath, type);
        }
    }
    public void LoadImm(string path, Type type, LoadComponent comp, string name)
    {
        string filepath = UtilityFun.FilePathStand(path);
        ObjectRef objRef;
        if(!m_dicGameObjectRef.ContainsKey(filepath))
        {
            objRef = new ObjectRef();
            m_dicGameObjectRef[filepath] = objRef;
        }
        else
        {
            objRef = m_dicGameObjectRef[filepath];
        }
        objRef.m_iRef++;
        if (LoadState.LOADED == objRef.m_eLoadState)
        {
            // Unlike LoadAsy, a cached GameObject is cloned and delivered within this call instead
            // of waiting for Update.
            DoInstantiateCallback(comp, objRef.m_kObject, filepath, name);
        }
        else if (LoadState.NOT == objRef.m_eLoadState)
        {
            AddCallbackComp(comp, filepath, name);
            objRef.m_eLoadState = LoadState.LOADING;
            // An asynchronous load queued for the same file is answered by this one.
            m_dicNeedLoad.Remove(filepath);
            m_kLoad.LoadImm(filepath, type);
            m_iCurAsyCount++;
        }
        else if (LoadState.LOADING == objRef.m_eLoadState)
        {
            AddCallbackComp(comp, filepath, name);
        }

    }

    public void UnLoad(string path, LoadComponent comp, string name)
    {
        string filepath = UtilityFun.FilePathStand(path);

        ObjectRef objRef = null;
        if (!m_dicGameObjectRef.TryGetValue(filepath, out objRef))
        {
            Debugger.LogError("Unload obj name not hased :", name);
            return;
        }

        objRef.m_iRef--;
        // A queued load is withdrawn only when nobody holds the path and it has not started; a
        // started load runs on.
        if (0 == objRef.m_iRef && LoadState.NOT == objRef.m_eLoadState && m_dicNeedLoad.ContainsKey(filepath))
        {
            m_dicNeedLoad.Remove(filepath);
        }

        if (m_dicCallBack.ContainsKey(filepath) && m_dicCallBack[filepath].ContainsKey(comp))
        {
            List<string> callbackList = m_dicCallBack[filepath][comp];
            if (callbackList != null)
            {
                // Removes a single occurrence, so a name registered twice still receives one
                // callback.
                callbackList.Remove(name);
                if (callbackList.Count == 0)
                {
                    m_dicCallBack[filepath].Remove(comp);
                }

                if (m_dicCallBack[filepath].Count == 0)
                {
                    m_dicCallBack.Remove(filepath);
                }
            }
        }

        // Drops a queued instantiation so the component gets no callback after unloading.
        string strKey = GetInstKey(comp, filepath, name);
        if (m_dicNeedInstance.ContainsKey(strKey))
        {
            m_dicNeedInstance.Remove(strKey);
        }
    }

    /// <summary>
    /// 处理文件加载和结果回调，只能是主线程调用
    /// </summary>
    public void Update()
    {
        // 处理异步加载
        while (m_iMaxAsyCount > m_iCurAsyCount && m_dicNeedLoad.Count > 0)
        {
            // Takes whichever key the dictionary enumerates first.
            string key = m_dicNeedLoad.Keys.First();
            ObjectRef objRef = m_dicGameObjectRef[key];
            if (LoadState.NOT == objRef.m_eLoadState)
            {
                objRef.m_eLoadState = LoadState.LOADING;
                m_kLoad.LoadAsy(key, m_dicNeedLoad[key]);
                m_iCurAsyCount++;
            }
            else if (LoadState.LOADED == objRef.m_eLoadState)
            {
                OnLoaded(key, objRef.m_kObject);
            }

            // Removed in every state; a LOADING entry needs nothing more, since its callbacks were
            // registered when queued.
            m_dicNeedLoad.Remove(key);
        }

        // 处理实例化
        if (m_dicNeedInstance.Keys.Count > 0)
        {

            Dictionary<string, CallBackInfo>.Enumerator ie = m_dicNeedInstance.GetEnumerator();
            while (ie.MoveNext())
            {
                CallBackInfo cbInfo = ie.Current.Value;
                // The exception is logged and the entry still removed, so one failing callback is
                // not retried on every Update.
                try
                {
                    DoInstantiateCallback(cbInfo.m_kComp, cbInfo.m_kObj, cbInfo.m_sFile, cbInfo.m_sName);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                m_dicNeedInstance.Remove(ie.Current.Key);
                // Only one instantiation per call; breaking right after the Remove also avoids
                // advancing an enumerator over a changed dictionary.
                break;
            }
        }

    }



    // 资源加载成功
    public void OnLoaded(string file, UnityEngine.Object obj, bool bImm = false)
    {
        // file must already have an entry, which LoadAsy and LoadImm create before any load
        // starts.
        m_dicGameObjectRef[file].m_kObject = obj;
        m_dicGameObjectRef[file].m_eLoadState = LoadState.LOADED;
        m_iCurAsyCount--;

        // Every waiting component may have unloaded it before it arrived.
        Dictionary<LoadComponent, List<string>> dicWaitCallback;
        if (!m_dicCallBack.TryGetValue(file, out dicWaitCallback))
        {
            return;
        }

        foreach (LoadComponent comp in dicWaitCallback.Keys)
        {
            foreach (string name in dicWaitCallback[comp])
            {
                // bImm picks the path: immediate results clone GameObjects at once, others go
                // through NeedCallBack and reach Update's queue.
                if (!bImm)
                {
                    NeedCallBack(comp, obj, file, name);
                }
                else
                {
                    DoInstantiateCallback(comp, obj, file, name);
                }
            }
        }
        // Cleared so later requests take the LOADED branch instead of waiting here.
        m_dicCallBack.Remove(file);
    }

    protected void DoInstantiateCallback(LoadComponent comp, UnityEngine.Object obj, string file, string name)
    {
        // A null object, or a type not listed below, produces no callback at all.
        if (null != obj)
        {
            if (obj is GameObject)
            {
                GameObject ginst = GameObject.Instantiate(obj as GameObject);
                // Copying the source name drops the "(Clone)" suffix Unity adds to instantiated
                // objects.
                ginst.name = obj.name;
                comp.OnLoadedGameObject(ginst, file, name);
            }
            else if (obj is Sprite)
            {
                comp.OnLoadedSprite(obj as Sprite, file, name);
            }
            else if (obj is AudioClip)
            {
                comp.OnLoadedAudioClip(obj as AudioClip, file, name);
            }
            else if (obj is Texture)
            {
                comp.OnLoadedTexture(obj as Texture, file, name);
            }
            else if (obj is Material)
            {
                comp.OnLoadedMaterial(obj as Material, file, name);
            }
            else if (obj is Shader)
            {
                comp.OnLoadedShader(obj as Shader, file, name);
            }
        }
    }

    #region 实例化相关
    protected string GetInstKey(LoadComponent comp, string file, string name)
    {
        // Component id, file and name joined as text, for example id 12, "ui/a.prefab" and "btn"
        // give "12ui/a.prefabbtn".
        return comp.m_iId.ToString() + file + name;
    }

    protected void NeedCallBack(LoadComponent comp, UnityEngine.Object obj, string file, string name)
    {
        // Shared assets are handed over at once; only what falls through to the else branch is
        // deferred for instantiation.
        if (obj is Sprite)
        {
            comp.OnLoadedSprite(obj as Sprite, file, name);
        }
        else if (obj is AudioClip)
        {
            comp.OnLoadedAudioClip(obj as AudioClip, file, name);
        }
        else if (obj is Texture)
        {
            comp.OnLoadedTexture(obj as Texture, file, name);
        }
        else if (obj is Material)
        {
            comp.OnLoadedMaterial(obj as Material, file, name);
        }
        else if (obj is Shader)
        {
            comp.OnLoadedShader(obj as Shader, file, name);
        }
        else
        {
            string strKey = GetInstKey(comp, file, name);
            // A second request under the same key while the first is still queued is logged and
            // dropped.
            if (m_dicNeedInstance.ContainsKey(strKey))
            {
                // 重复实例化错误
                Debugger.LogError("Inst Error :", strKey);
            }
            else
            {
                m_dicNeedInstance.Add(strKey, new CallBackInfo(comp, obj, file, name));
            }
        }
    }

    protected void AddCallbackComp(LoadComponent comp, string file, string name)
    {
        Dictionary<LoadComponent, List<string>> dicWaitCallBack;
        if (!m_dicCallBack.ContainsKey(file))
        {
            dicWaitCallBack = new Dictionary<LoadComponent, List<string>>();
            m_dicCallBack[file] = dicWaitCallBack;
        }
        else
        {
            dicWaitCallBack = m_dicCallBack[file];
        }

        List<string> names;
        if (!dicWaitCallBack.ContainsKey(comp))
        {
            names = new List<string>();
            dicWaitCallBack[comp] = names;
        }
        else
        {
            names = dicWaitCallBack[comp];
        }

        // Names are not deduplicated; each entry receives its own callback in OnLoaded.
        names.Add(name);
    }
    #endregion

    #region 读取文件
    public byte[] LoadLuaByteImmediate(string file)
    {
        // A module name becomes a path: "game.main" turns into
        // "lua/CommonLua/tolua/lua/game/main.lua", while "game.main.lua" loses its last four
        // characters and becomes "lua/game/main.lua".
        if (!file.Contains(".lua"))
        {
            file = "CommonLua/tolua/lua/" + file;
        }
        else
        {
            file = file.Substring(0, file.Length - 4);
        }

        // Dots are replaced only after the extension is stripped, so the module separators become
        // folders.
        file = file.Replace(".", "/");
        file += ".lua";

        return LoadC.LoadLuaByteImmediate("lua/" + file);
    }

    public LuaByteBuffer LoadLuaPBBufferImmediate(string file)
    {
        return LoadC.LoadLuaPBBufByteImmediate(file);
    }

    public LuaByteBuffer LoadLuaByteBufferImmediate(string file)
    {
        byte[] byteData = LoadC.LoadFileByteImmediate(file);
        return new LuaByteBuffer(byteData);
    }

    public byte[] LoadFileByteImmediate(string file)
    {
        return LoadC.LoadFileByteImmediate(file);
    }

    public byte[] LoadFileByteSync(string file)
    {
        return LoadC.LoadFileByteSync(file);
    }
    #endregion

}
#endregion
