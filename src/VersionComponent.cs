using System.Collections;
using System.IO;
using System.Collections.Generic;
using Debugger = CLogger.Debugger;
using UnityEngine;
using System.Net;

public class VersionComponent : MonoBehaviour
{
    #region 公共成员变量
    public bool m_bIsDone = false;
    public bool m_bIsTmpDone = false;
    public bool m_bIsDownloadRemain = false;
    public int m_iCurCount = 0;
    public int m_iMaxCount = 1;
    public long m_totalDownloadResLength = 1;
    public long m_leftDownloadResLength = 0;
    public float m_fCurFilePer = 0;
    #endregion

    #region 私有成员变量
    public string m_localVersion = "0.0.0";
    protected string m_serverVersion = "1.0.0";

    static string m_UrlHotUpdate = "";
    static List<string> m_hotUpdateResList = new List<string>();
    static string m_LocalHotUpdateResFileName = "PatchName.txt";
    public static bool s_bHotUpdate = true;

    List<string> m_tmpUrlHotUpdateList;

    //记录每个资源包的size
    Dictionary<string, long> m_hotUpdateResSize = new Dictionary<string, long>();

    static string m_LocalVersionPath;
    string m_tmpVersionPath;
    #endregion

    #region 事件
    private void Awake()
    {
        Pack.m_decompressZipSuccess += DecomporessSuccess;
    }
    #endregion

    #region 公共方法
    public VersionType VersionUpdate(string sVersion, string server)
    {
        m_UrlHotUpdate = server + "HotUpdateResFormal/AndroidPatch/";
        if (0 >= sVersion.Length)
        {
            return VersionType.NoUpdate;
        }

        m_serverVersion = sVersion;
        m_tmpVersionPath = UtilityFun.GetReadWriteFolder() + "/TmpVersion.txt";

        DebugComponent.s_LogText += "\nserverVersion:" + sVersion;

        LoadLocalVersion();
        int ret = CompareVersion();
        if (ret < 0)
        {
            return VersionType.BigUpdate;
        }

        LoadBreakPointList();
        if (m_hotUpdateResList.Count != 0)
        {
            m_bIsDownloadRemain = true;
            StartCoroutine(DownloadUpdateZip());
            return VersionType.HotUpdate;
        }

        return CompareVersionUpdate();
    }
    #endregion

    #region 私有方法
    VersionType CompareVersionUpdate()
    {
        int ret = CompareVersion();
        DebugComponent.s_LogText += "\n ret:" + ret;
        if (ret < 0)
        {
            return VersionType.BigUpdate;
        }
        if (ret == 0)
        {
            return VersionType.NoUpdate;
        }
        StartCoroutine(DownLoadHotUpdateList());
        return VersionType.HotUpdate;
    }

    void LoadLocalVersion()
    {
        m_LocalVersionPath = UtilityFun.GetReadWriteFolder() + "/Version.txt";
        DebugComponent.s_LogText += "\nm_LocalVersionPath" + m_LocalVersionPath;
        int localWriteVersion = 0;
        string sWriteVersion = string.Empty;
        if(File.Exists(m_LocalVersionPath))
        {
            StreamReader reader = new StreamReader(m_LocalVersionPath);
            sWriteVersion = reader.ReadLine();
            localWriteVersion = int.Parse(sWriteVersion.Replace(".", string.Empty));
            reader.Close();
            DebugComponent.s_LogText += "\nVersion From Write Path:" + sWriteVersion;
        }

        string platform = "pc";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IOS
		platform = "ios";
#endif
        string sName = "CurrentVersion";
        AssetBundle bundle = AssetBundle.LoadFromFile(UtilityFun.LoadFromFilePath("version_" + platform + ".bundle"));
        TextAsset text = bundle.LoadAsset<TextAsset>("Assets/Version/" + platform + "/" + sName + ".bytes");
        m_localVersion = text.text;
        if (!sWriteVersion.Equals(string.Empty)) {
            int ret = UtilityFun.CompareVersion(sWriteVersion, m_localVersion);
            if (ret > 0) {
                m_localVersion = sWriteVersion;
            } else if (ret < 0) {
                DebugComponent.s_LogText += "Delete Dir";
                Directory.Delete( UtilityFun.GetReadWriteFolder(), true );
                UtilityFun.CreatCache();
            }
        }

		StreamWriter writer = new StreamWriter(m_LocalVersionPath);
        writer.Write(m_localVersion);
        writer.Close();
        DebugComponent.s_LogText += "\nVersion From Bundle:" + m_localVersion;
    }

    void LoadBreakPointList()
    {
        string filePath = UtilityFun.GetReadWriteFolder() + "/" + m_LocalHotUpdateResFileName;
        if (File.Exists(filePath))
        {
            FileInfo info = new FileInfo(filePath);
            if (info.Length != 0)
            {
                DebugComponent.s_LogText += "\nLoad Remaind Resourcs.................";
                StreamReader reader = new StreamReader(filePath);

                string line;
                if ((line = reader.ReadLine()) != null)
                {
                    string[] strList = line.Split('@');
                    foreach (string s in strList)
                    {
                        if (s.Equals(string.Empty))
                        {
                            continue;
                        }
                        m_hotUpdateResList.Add(s);
                    }
                }

                reader.Close();
            }
        }

        m_totalDownloadResLength = GetDownloadLength();
        m_leftDownloadResLength = m_totalDownloadResLength;
    }

    IEnumerator DownloadUpdateZip()
    {
        while (true)
        {
            if (s_bHotUpdate)
            {
                break;
            }

            yield return 0;
        }

        string filePath = UtilityFun.GetReadWriteFolder() + "/" + m_LocalHotUpdateResFileName;
        m_tmpUrlHotUpdateList = new List<string>(m_hotUpdateResList);
        UtilityFun.WriteListToFile(m_tmpUrlHotUpdateList, filePath);
        m_iMaxCount = m_hotUpdateResList.Count;
        m_iCurCount = m_iMaxCount;
        for (int ii = 0; ii < m_hotUpdateResList.Count; ++ii)
        {
            m_fCurFilePer = 0.0f;
            WWW www = new WWW(m_hotUpdateResList[ii]);

            while (!www.isDone)
            {
                m_fCurFilePer = www.progress;
                m_leftDownloadResLength = GetLeftDownloadResLength() -
                    (long)(m_hotUpdateResSize[m_hotUpdateResList[ii]] * m_fCurFilePer);
                yield return 0;
            }
            if (null == www.error)
            {
                Pack.Decompress(www.bytes, m_hotUpdateResList[ii]);
                www.Dispose();
            }
            else
            {
                m_bIsDone = true;
            }
        }
        Debug.LogError("All Done");
    }

    IEnumerator DownLoadHotUpdateList()
    {
        WWW www = new WWW(m_UrlHotUpdate + m_localVersion + "/" + m_serverVersion + "/PatchList.txt");
        yield return www;

        while (!www.isDone)
        {
            yield return 0;
        }

        string str = www.text;
        DebugComponent.s_LogText += "\n----:" + str + "...." + www.error;
        if (null == www.error)
        {
            string[] hotUpdateList = str.Split('@');
            foreach (string name in hotUpdateList)
            {
                if (name.Equals(string.Empty))
                {
                    continue;
                }
                m_hotUpdateResList.Add(m_UrlHotUpdate + m_localVersion + "/" + m_serverVersion + "/" + name);
            }

            www.Dispose();
            ServerVersionToTmp();
            m_totalDownloadResLength = GetDownloadLength();
            m_leftDownloadResLength = m_totalDownloadResLength;
            StartCoroutine(DownloadUpdateZip());
        }
        else
        {
            www.Dispose();
            m_bIsDone = true;
        }
    }

    void DecomporessSuccess(string urlZip)
    {
        string filePath = UtilityFun.GetReadWriteFolder() + "/" + m_LocalHotUpdateResFileName;
        if (m_tmpUrlHotUpdateList.Contains(urlZip))
        {
            m_tmpUrlHotUpdateList.Remove(urlZip);
        }
        UtilityFun.WriteListToFile(m_tmpUrlHotUpdateList, filePath);
        m_iCurCount = m_tmpUrlHotUpdateList.Count;
        if (0 == m_iCurCount)
        {
            m_hotUpdateResList.Clear();
            TmpVersionToFomalVersion();
            if (false == m_bIsDownloadRemain)
            {
                m_bIsDone = true;
                return;
            }

            m_bIsDownloadRemain = false;
            if (VersionType.HotUpdate != CompareVersionUpdate())
            {
                m_bIsDone = true;
            }
        }
    }

    void TmpVersionToFomalVersion()
    {
        if (File.Exists(m_tmpVersionPath))
        {
            StreamReader reader = new StreamReader(m_tmpVersionPath);
            string strVersion = reader.ReadToEnd();
            reader.Close();

            m_localVersion = strVersion;

            StreamWriter writer = new StreamWriter(m_LocalVersionPath);
            writer.Write(strVersion);
            writer.Close();
        }
    }

    void ServerVersionToTmp()
    {
        StreamWriter writer = new StreamWriter(m_tmpVersionPath, false);
        writer.Write(m_serverVersion);
        writer.Close();
    }

    int CompareVersion()
    {
        string[] strServer = this.m_serverVersion.Split('.');
        string[] strLocal = this.m_localVersion.Split('.');
        if (m_serverVersion.Equals(m_localVersion))
        {
            return 0;
        }

        if (int.Parse(strServer[0]) > int.Parse(strLocal[0]))
        {
            return -1;
        }
        else if (int.Parse(strServer[0]) < int.Parse(strLocal[0]))
        {
            return 0;
        }
        else
        {
            if (int.Parse(strServer[1]) > int.Parse(strLocal[1]))
            {
                return 1;
            }
            else if (int.Parse(strServer[1]) < int.Parse(strLocal[1]))
            {
                return 0;
            }
            else
            {
                if (int.Parse(strServer[2]) > int.Parse(strLocal[2]))
                {
                    return 1;
                }
                return 0;
            }
        }
    }

    long GetDownloadLength()
    {
        long allLength = 0;
        if (m_hotUpdateResList.Count > 0)
        {
            foreach (string url in m_hotUpdateResList)
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "HEAD";
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                this.m_hotUpdateResSize[url] = res.ContentLength;
                allLength += res.ContentLength;
                // Closed, so its connection is free for the next request to the same host.
                res.Close();
            }
        }

        return allLength;
    }

    long GetLeftDownloadResLength()
    {
        long allLength = 0;
        if (m_hotUpdateResList.Count > 0)
        {
            foreach (string url in this.m_tmpUrlHotUpdateList)
            {
                allLength += m_hotUpdateResSize[url];
            }
        }

        return allLength;
    }
    #endregion

    void OnDestroy()
    {
        Pack.m_decompressZipSuccess -= DecomporessSuccess;
    }
}
