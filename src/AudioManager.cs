/*
 * Owns all sound GameObjects under one "audio" parent, which Init creates. Background tracks are
 * kept one per file in m_dicSingleAudio and switched on and off. Effects are tracked with a
 * remaining time in m_dicAudioList; Update counts that time down and moves expired objects,
 * deactivated, into per-name pools in m_dicAudioUnList for PlayAudio to reuse. Both play methods
 * do nothing before Init, or when their PlayerPrefs switch holds "close".
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 播放声音的静态类
/// 唯一的播放声音的接口，播放完毕后自动释放
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    protected GameObject m_gameObject;

    /// <summary>
    /// PlayAudio's default time equals this value. Update treats any time of at least
    /// s_MaxAudioTimeC as a placeholder and replaces it with the clip length.
    /// </summary>
    public static float s_MaxAudioTime = 100000;
    public static float s_MaxAudioTimeC = 99999;

    protected Dictionary<string, GameObject> m_dicSingleAudio = new Dictionary<string, GameObject>();
    /// <summary>
    /// Maps each effect object to its remaining seconds. A value of s_MaxAudioTimeC or more means
    /// the clip length is not yet known.
    /// </summary>
    protected Dictionary<GameObject, float> m_dicAudioList = new Dictionary<GameObject, float>();
    /// <summary>
    /// Idle effect objects, pooled by GameObject name, which PlayAudio sets to the file name.
    /// </summary>
    protected Dictionary<string, List<GameObject>> m_dicAudioUnList = new Dictionary<string, List<GameObject>>();
    /// <summary>
    /// Filled during Update's walk over the keys and emptied at its end.
    /// </summary>
    List<GameObject> m_expiredAudio = new List<GameObject>();

    public void Init()
    {
        m_gameObject = new GameObject();
        m_gameObject.name = "audio";
    }

    /// <summary>
    /// 用于播放背景音乐,重复播放相同的 @file 则会切换背景音乐
    /// </summary>
    /// <param name="file">名称</param>
    public void PlaySingleAudio(string file)
    {
        string strPrefVal = PlayerPrefs.GetString("isMusicOn");
        if (strPrefVal == "close")
            return;

        if (null == m_gameObject)
            return;

        GameObject thisGo;
        if (!m_dicSingleAudio.TryGetValue(file, out thisGo))
        {
            thisGo = new GameObject();
            thisGo.transform.parent = m_gameObject.transform;
            thisGo.name = "audio : " + file;
          
            AudioLoadComponent loader = thisGo.AddComponent<AudioLoadComponent>();
            // Background tracks load the given path as it stands, while PlayAudio adds the
            // AudioPrefab/ prefix and the .prefab suffix.
            loader.Load(file, typeof(GameObject), file);
            
            m_dicSingleAudio.Add(file, thisGo);
        }
        else
        {
            // A repeated call re-activates the object kept from the first call instead of loading
            // it again.
            thisGo.SetActive(true);
        }
    }

    public void StopSingleAudio(string file)
    {
        if (null == m_gameObject)
            return;

        GameObject thisGo;
        if (m_dicSingleAudio.TryGetValue(file, out thisGo))
        {
            thisGo.SetActive(false);
        }
    }

    public GameObject GetAudioGameObj(string file)
    {
        GameObject go = null;
        m_dicSingleAudio.TryGetValue(file, out go);
        return go;
    }

    /// <summary>
    /// 播放音效，time时间到之后释放这个文件,但是如果播放了长于time的音乐，会自动根据音乐的长度删除，若音效不长于time则不会自动删除
    /// </summary>
    /// <param name="file">播放的文件位置</param>
    /// <param name="time">播放的时长</param> 
    public void PlayAudio(string file, float time = 100000.0f)
    {
        string strPrefVal = PlayerPrefs.GetString("isSoundOn");
        if (strPrefVal == "close")
            return;

        if (null == m_gameObject)
            return;

        GameObject thisGo;
        List<GameObject> goList;
        
        // A file with no pool entry yet is loaded fresh. Its object joins a pool only after Update
        // expires it.
        if (!m_dicAudioUnList.TryGetValue(file, out goList))
        {
            thisGo = new GameObject();
            thisGo.transform.parent = m_gameObject.transform;
            thisGo.name = file;

            AudioLoadComponent loader = thisGo.AddComponent<AudioLoadComponent>();
            loader.Load("AudioPrefab/" + file + ".prefab", typeof(GameObject), file);
        }
        else
        {
            // 如果列表里面有，直接用，否则新建
            if (goList.Count > 0)
            {
                thisGo = goList[0];
                thisGo.SetActive(true);
                goList.RemoveAt(0);
            }
            else
            {
                thisGo = new GameObject();
                thisGo.transform.parent = m_gameObject.transform;
                thisGo.name = file;

                AudioLoadComponent loader = thisGo.AddComponent<AudioLoadComponent>();
                loader.Load("AudioPrefab/" + file + ".prefab", typeof(GameObject), file);
            }
        }
        

        // 播放时间设置很大表示自动回收
         m_dicAudioList[thisGo] = time;
    }

    /// <summary>
    /// 循环更新，用于播放时间长度的管理
    /// </summary>
    /// <param name="deltaTime"></param>
    void Update(float deltaTime)
    {
        // Walks a copy of the keys because entries are changed and removed during the loop.
        foreach (GameObject thisGo in new List<GameObject>(m_dicAudioList.Keys))
        {
            // A sound that AudioLoadComponent destroyed at its end is no longer tracked.
            if (thisGo == null)
            {
                m_dicAudioList.Remove(thisGo);
                continue;
            }
            float time = m_dicAudioList[thisGo];
            // Example: the default 100000 becomes the clip length, say 1.5, on the first Update
            // after the AudioSource and clip exist. Later Updates count 1.5 down, and once it
            // drops below 0 the object is pooled.
            if (time < s_MaxAudioTimeC)
            {
                m_dicAudioList[thisGo] = time - deltaTime;
                if (m_dicAudioList[thisGo] < 0)
                {
                    m_expiredAudio.Add(thisGo);            
                }
            }
            else
            {
                // 如果播放时间很大则表明是一个音频，需要在音频播放完毕之后回收  
                AudioSource source = thisGo.GetComponentInChildren<AudioSource>();
                if (null != source && null != source.clip)
                {
                    // No deltaTime is taken this frame; the countdown starts on the next Update.
                    m_dicAudioList[thisGo] = source.clip.length;                    
                }
            }
        }

        if (m_expiredAudio.Count > 0)
        {
            foreach (GameObject thisGo in m_expiredAudio)
            {
                m_dicAudioList.Remove(thisGo);
                List<GameObject> goList;
                // Keyed by name, which PlayAudio set to the file, so the pool matches PlayAudio's
                // lookup.
                if (!m_dicAudioUnList.TryGetValue(thisGo.name, out goList))
                {
                    goList = new List<GameObject>();
                    m_dicAudioUnList.Add(thisGo.name, goList);
                }
                // Kept inactive for the next play of the same sound (PlayAudio reactivates it).
                thisGo.SetActive(false);
                goList.Add(thisGo);
            }
            m_expiredAudio.Clear();
        }
    }

    /// <summary>
    /// Destroying the parent destroys every sound object under it. The tables are then replaced
    /// with empty ones, so all tracked and pooled objects are forgotten.
    /// </summary>
    public void ReleaseAllAudio()
    {
        if (null == m_gameObject)
            return;

        GameObject.Destroy(m_gameObject);
        m_gameObject = new GameObject();
        m_gameObject.name = "audio";
        m_dicSingleAudio = new Dictionary<string, GameObject>();
        m_dicAudioList = new Dictionary<GameObject, float>();
        m_dicAudioUnList = new Dictionary<string, List<GameObject>>();
    }
}
