/*
 * Loads AssetBundles for game assets, Lua scripts, protobuf files and binary text files.
 * InitPreLoad, run from Awake, reads a list that maps asset paths to bundle names, then keeps the
 * Lua bundle, the pb bundle and the manifest in static fields, so the static byte loaders need it
 * to have run first. Loading is a coroutine that works out a bundle name, registers a
 * DependencyRef for that bundle and for each of its manifest dependencies, loads them by WWW or
 * LoadFromFile, then loads the asset and reports it to ResourceManager.OnLoaded.
 * ObjectRef.AddDependency raises the counts on those entries, and ClearUnuseCache unloads the
 * entries whose count has dropped below one.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

public class LoadC : MonoBehaviour
{

    /// <summary>
    /// Keyed by bundle path and shared by every Loading coroutine on this component; m_iRef counts
    /// the ObjectRefs that hold the bundle.
    /// </summary>
    public Dictionary<string, DependencyRef> m_dicDependencyRef = new Dictionary<string, DependencyRef>();
    public static string s_sluaTo = "bytes";
    public static string s_sPbBundle = "pb.bundle";
    public static string s_sManifest = "streamingAssets.bundle";
    protected static AssetBundle m_kLuaBundle = null;
    protected static AssetBundleManifest m_kManifest = null;
    protected static AssetBundle m_kPbBundle = null;
    /// <summary>
    /// Maps an asset path (first field of a list line) to a bundle name (second field); Loading
    /// checks it before deriving a bundle name from the path.
    /// </summary>
    protected static Dictionary<string, string> m_resFromBundleMap = new Dictionary<string, string>();//资源来自bundle
    /// <summary>
    /// TextAssets keyed by the lowercase names GetAllAssetNames returns; each entry is removed once
    /// LoadFileByteSync has taken its bytes.
    /// </summary>
    private static Dictionary<string, TextAsset> _binaryFileMap = new Dictionary<string, TextAsset>();//二进制文件映射

	// Use this for initialization
	void Awake () {
	    InitPreLoad();
	}
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitPreLoad()
    {
        AssetBundle listBundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath("resfrombundlelist.bundle"));
        TextAsset kListAsset = listBundle.LoadAsset<TextAsset>("Assets/ResFromBundleList.bytes");
        string sList = kListAsset.text;
        // Splitting on both '\r' and '\n' with RemoveEmptyEntries handles CRLF and LF files alike:
        // "a,b\r\nc,d" gives ["a,b", "c,d"] with no empty line between.
        string[] lines = sList.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string s in lines)
        {
            string[] splitStr = s.Split(','); //Assets/Res/Com/Prefab/Effect/atk_fanwei02_mubiao_prefab.prefab
            // Each line needs at least one comma; a repeated asset path keeps the bundle name from
            // its last line.
            m_resFromBundleMap[splitStr[0]] = splitStr[1];
        }
        // Unload(false) frees the list bundle but leaves the loaded TextAsset alive; its text has
        // already been read into sList.
        listBundle.Unload(false);
        m_kLuaBundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath(s_sluaTo+".bundle"));
        m_kPbBundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath(s_sPbBundle));
        {
            AssetBundle manifestBundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath(s_sManifest));
            m_kManifest = (AssetBundleManifest)manifestBundle.LoadAsset("AssetBundleManifest");
            // The manifest object stays usable after Unload(false), since objects already loaded
            // from the bundle are kept.
            manifestBundle.Unload(false);

        }


    }
    public void Clear()
    {
        m_resFromBundleMap.Clear();
        // Unload(true) also destroys every object loaded from the Lua bundle.
        m_kLuaBundle.Unload(true);
        m_kManifest = null;
    }
    public static byte[] LoadLuaByteImmediate(string file)
    {
        byte[] btRes = null;
        string sToFile = file.Replace("\\", "/");
        int len = sToFile.Length;
        int indexS = sToFile.IndexOf("/");
        // Drops the first path segment and re-roots under the Lua bundle folder:
        // "lua/game/main.lua" has indexS 3, keeps "game/main.lua" and becomes
        // "Assets/bytes/game/main.lua"; with no "/" indexS is -1 and the whole string is kept.
        sToFile = "Assets/"+s_sluaTo+"/" + sToFile.Substring(indexS + 1, len - indexS - 1);
        // Replace swaps every ".lua" in the path, not only the extension; the example above ends
        // as "Assets/bytes/game/main.bytes".
        sToFile = sToFile.Replace(".lua", "." + s_sluaTo);
        TextAsset kPre = m_kLuaBundle.LoadAsset<TextAsset>(sToFile);
         if (null != kPre)
         {
             btRes = kPre.bytes;
             // The bytes are read before the TextAsset is unloaded, while the bundle itself stays
             // open for later calls.
             Resources.UnloadAsset(kPre);
         }
        // Null when the bundle has no asset at that path.
        return btRes;
    }
    public static LuaByteBuffer LoadLuaPBBufByteImmediate(string file)
    {
        byte[] btRes = null;
        string sToFile = file.Replace("\\", "/");
        sToFile = "Assets/" + sToFile;
        TextAsset kPre = m_kPbBundle.LoadAsset<TextAsset>(sToFile);
        if (null != kPre)
        {
            btRes = kPre.bytes;
            Resources.UnloadAsset(kPre);
        }
        // A missing asset still gives a LuaByteBuffer, built from a null array.
        return new LuaByteBuffer(btRes);
    }
    public static byte[] LoadFileByteImmediate(string file)
    {
        byte[] btRes = null;

        string sToFile = file.Replace("\\", "/");
        // Unlike the Lua and pb bundles, this bundle is opened and unloaded on every call.
        string sBundlePath = UtilityFun.FilePathToBundlePath(sToFile).ToLower();
        AssetBundle bundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath(sBundlePath));
        sToFile = "Assets/Res/" + sToFile;

        TextAsset kPre = bundle.LoadAsset<TextAsset>(sToFile);
        if (null != kPre)
        {
            btRes = kPre.bytes;
            Resources.UnloadAsset(kPre);
        }

        bundle.Unload(false);
        return btRes;
    }
    public static byte[] LoadFileByteSync(string file)
    {
        byte[] res = null;

        // Lowercased so it matches the lowercase names GetAllAssetNames returns, which are the
        // keys of _binaryFileMap.
        string path = ("Assets/Res/" + file).ToLower();
        string sPath = UtilityFun.BinaryFilePathToBundlePath(file).ToLower();
        // A hit comes from LoadBinarysSync or from an earlier call that cached the whole bundle.
        if (_binaryFileMap.ContainsKey(path))
        {
            res = _binaryFileMap[path].bytes;
            _binaryFileMap.Remove(path);

        }
        else
        {
            AssetBundle bundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath(sPath));

            string[] names = bundle.GetAllAssetNames();

            // Every asset of the bundle is cached, so later requests for its other files are
            // served from _binaryFileMap without reopening it.
            foreach (string assetName in names)
            {
                TextAsset textAsset = bundle.LoadAsset<TextAsset>(assetName);
                _binaryFileMap[assetName] = textAsset;
                Debug.Log(assetName);
            }
            bundle.Unload(false);

            // Only the requested file is removed; its siblings stay cached until asked for.
            res = _binaryFileMap[path].bytes;
            _binaryFileMap.Remove(path);
        }
        return res;
    }

    /// <summary>
    /// Preloads every binary file of a bundle into _binaryFileMap so later LoadFileByteSync calls
    /// skip the bundle load.
    /// </summary>
    public static void LoadBinarysSync(string file)
    {
        string sPath = UtilityFun.BinaryFilePathToBundlePath(file).ToLower();
        AssetBundle bundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath(sPath));
        string[] names = bundle.GetAllAssetNames();

        foreach (string assetName in names)
        {
            TextAsset textAsset = bundle.LoadAsset<TextAsset>(assetName);
            _binaryFileMap[assetName] = textAsset;
        }

        bundle.Unload(false);
    }
    private void OnDestroy()
    {
        if (null != m_kLuaBundle)
        {
            // Unload(false) keeps objects already loaded from the Lua bundle, unlike Clear.
            m_kLuaBundle.Unload(false);
        }
    }
    /// <summary>
    /// Keys are copied first because entries are removed while iterating; each removed entry's
    /// bundle goes through Unload(true), destroying assets loaded from it.
    /// </summary>
    public void ClearUnuseCache()
    {
        List<string> keys = new List<string>(m_dicDependencyRef.Keys);

        foreach (string key in keys)
        {
            DependencyRef dr = m_dicDependencyRef[key];
            if (dr.m_iRef < 1)
            {
                dr.OnDestroy();
                m_dicDependencyRef.Remove(key);

            }
        }
    }
    /// <summary>
    /// Same as above but removes at most abnum entries, in dictionary key order; abnum of zero or
    /// less removes none.
    /// </summary>
    public void ClearUnuseCache(int abnum)
    {
        List<string> keys = new List<string>(m_dicDependencyRef.Keys);

        foreach (string key in keys)
        {
            DependencyRef dr = m_dicDependencyRef[key];
            if (dr.m_iRef < 1 && abnum > 0)
            {
                dr.OnDestroy();
                m_dicDependencyRef.Remove(key);
                abnum--;
            }
        }
    }
    public virtual IEnumerator Loading(string file, System.Type type, bool bImm = false)
    {
        UnityEngine.Object oRes = null;
        string path;
        // A GameObject request uses the file's own path as bundle name; any other type uses its
        // folder, so "UI/Icons/a.png" maps from "UI/Icons" and all files there share one bundle,
        // and such a path must contain a "/".
        if (!m_resFromBundleMap.TryGetValue(file, out path))
        {
            string bundleName = file;
            if (type != typeof(GameObject))
            {
                bundleName = file.Substring(0, file.LastIndexOf("/"));
            }
            path = UtilityFun.FilePathToBundlePath(bundleName);

        }

        DependencyRef dref = null;
        // The entry is added to the dictionary before any yield, so a second request for the same
        // bundle takes the else branch and waits on m_bDone instead of loading it twice.
        if (!m_dicDependencyRef.TryGetValue(path, out dref))
        {
            dref = new DependencyRef();
            ObjectRef oref;
            // The count is raised only if ResourceManager already holds an ObjectRef for this
            // file.
            if (Singleton<ResourceManager>.GetInstance().m_dicGameObjectRef.TryGetValue(file, out oref))
            {
                oref.AddDependency(path, dref);
            }

            m_dicDependencyRef.Add(path, dref);

            // GetAllDependencies returns direct and indirect dependencies; they are loaded one
            // after another, each finished before the next starts.
            string[] dep = m_kManifest.GetAllDependencies(path);
            for (int i = 0; i < dep.Length; i++)
            {
                if (!m_dicDependencyRef.ContainsKey(dep[i]))
                {
                    DependencyRef dr = new DependencyRef();
                    // The dependency is still loading until m_bDone is set; other coroutines spin
                    // on this, and a failed load leaves the bundle null.
                    dr.m_kBundle = null;

                    ObjectRef depOref;
                    if (Singleton<ResourceManager>.GetInstance().m_dicGameObjectRef.TryGetValue(file, out depOref))
                    {
                        depOref.AddDependency(dep[i], dr);
                    }
                    m_dicDependencyRef.Add(dep[i], dr);
                    // bImm picks a same-frame LoadFromFile; otherwise WWW spreads the load over
                    // frames.
                    if (!bImm)
                    {
                        string dUrl = UtilityFun.GetBundleLoadPathWWW(dep[i]);
                        WWW dwww = new WWW(dUrl);
                        dwww.threadPriority = ThreadPriority.High;


                        yield return dwww;
                        if (!dwww.isDone)
                        {

                            yield return 0; // 等待锁
                        }
                        // A failed download leaves the bundle null; the entry goes with the unused
                        // ones in ClearUnuseCache, after which the bundle is loaded again.
                        dr.m_kBundle = dwww.assetBundle;
                        dwww.Dispose();
                    }
                    else
                    {

                        dr.m_kBundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath(dep[i]));
                    }
                    dr.m_bDone = true;
                }
                else
                {
                    DependencyRef dr = m_dicDependencyRef[dep[i]];
                    ObjectRef depOref;
                    if (Singleton<ResourceManager>.GetInstance().m_dicGameObjectRef.TryGetValue(file, out depOref))
                    {
                        depOref.AddDependency(dep[i], dr);
                    }

                    // Another coroutine created this entry and is still loading it.
                    while (!dr.m_bDone)
                    {
                        yield return 0; // 等待锁
                    }

                }

            }
            // The main bundle loads only after all its dependencies, so assets that reference them
            // can resolve.
            if (!bImm)
            {
                string mUrl = UtilityFun.GetBundleLoadPathWWW(path);
                WWW mwww = new WWW(mUrl);
                mwww.threadPriority = ThreadPriority.High;

                yield return mwww;
                if (!mwww.isDone)
                {

                    yield return 0; // 等待锁
                }

                dref.m_kBundle = mwww.assetBundle;

                mwww.Dispose();
            }
            else
            {
                dref.m_kBundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath(path));
            }
            dref.m_bDone = true;
        }
        else
        {
            ObjectRef oref;
            if (Singleton<ResourceManager>.GetInstance().m_dicGameObjectRef.TryGetValue(file, out oref))
            {
                oref.AddDependency(path, dref);
            }

            // Waits for the coroutine that created this entry to finish its load.
            while (!dref.m_bDone)
            {
                yield return 0; // 等待锁
            }
        }


        if (dref.m_kBundle != null)
        {
            oRes = dref.m_kBundle.LoadAsset("assets/res/" + file);
        }
        else
        {
            Debug.LogError("load failed file = " + file);
        }

        if (null == oRes)
        {
            Debugger.LogError("file not find : " + file);
        }
        // Called on failure as well, with oRes null, so ResourceManager gets one callback per
        // request that reaches here.
        ResourceManager.GetInstance().OnLoaded(file, oRes, bImm);

        yield return 1.0f;
    }

    public virtual void LoadAsy(string file, System.Type type)
    {
        try
        {
            // Any exception that reaches this method decrements ResourceManager.m_iCurAsyCount.
            StartCoroutine(Loading(file, type));
        }
        catch
        {
            ResourceManager.GetInstance().m_iCurAsyCount--;
        }
    }
    public virtual void LoadImm(string file, System.Type type)
    {
        try
        {
            // With bImm true the coroutine has no yields before OnLoaded unless it must wait on an
            // entry another coroutine is loading, so in the plain case the callback runs within
            // this StartCoroutine call.
            StartCoroutine(Loading(file, type, true));
        }
        catch
        {
            ResourceManager.GetInstance().m_iCurAsyCount--;
        }

    }

}
