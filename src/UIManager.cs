/*
 * Singleton registry of UI panels keyed by file base name. Init finds five depth layers under
 * UI_Root and the UI camera. LoadUI reuses a live panel, or creates a stretched container under
 * one layer, registers it and hands loading to a UILoadComponent. The other calls look panels up
 * by that key to return, hide, destroy or forget them, and m_controlType records the chosen
 * movement scheme.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : Singleton<UIManager>
{
    public enum ControlType
    {
        CT_Cross,
        CT_Sliding,
        CT_Roker,
    }
    public delegate void LoadedUIDelegate(GameObject go);
    public Camera m_uiCamera;
    public Dictionary<string, GameObject> m_uiDir = new Dictionary<string, GameObject>();
    public List<GameObject> m_UIDepth = new List<GameObject>();
    public ControlType m_controlType = ControlType.CT_Cross;
    public void Init()
    {
        // Runs once: a filled depth list makes later calls return at once.
        if (m_UIDepth.Count > 0)
            return;
        //depth
        m_UIDepth.Add(GameObject.Find("UI_Root/depth1"));
        m_UIDepth.Add(GameObject.Find("UI_Root/depth2"));
        m_UIDepth.Add(GameObject.Find("UI_Root/depth3"));
        m_UIDepth.Add(GameObject.Find("UI_Root/depth4"));
        m_UIDepth.Add(GameObject.Find("UI_Root/depth5"));
        m_uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
    }
    /// <summary>
    /// index must be 0 to 4 after Init, matching the five depth layers.
    /// </summary>
    public GameObject LoadUI(string fileName, int index = 0, LoadedUIDelegate loadedDelegate = null)
    {
        GameObject go = null;
        // For "ui/Login.prefab", startPos is 3 and endPos is 8, giving "Login". A name with no dot
        // after the last slash gives a negative length, and Substring throws.
        int startPos = fileName.LastIndexOf('/') + 1;
        int endPos = fileName.LastIndexOf('.');
        string fileNameNoPath = fileName.Substring(startPos, endPos - startPos);
        if (m_uiDir.TryGetValue(fileNameNoPath, out go))
        {
            // A destroyed panel compares equal to null in Unity, so its stale entry is dropped and
            // a new panel is built.
            if(go != null)
            {
                go.SetActive(true);
                if (loadedDelegate != null)
                {
                    // On reuse the delegate gets the container's first child, not the container.
                    loadedDelegate(go.transform.GetChild(0).gameObject);
                }         
                return go;
            }
            else
            {
                m_uiDir.Remove(fileNameNoPath);
            }
        }       
        go = new GameObject();
        go.name = fileNameNoPath;
        //add to dir
        m_uiDir[fileNameNoPath] = go;
        //set parent
        go.transform.SetParent(m_UIDepth[index].transform);
        //offsetminmax
        RectTransform rect = go.AddComponent<RectTransform>();
        // Anchors at the parent's corners with zero offsets make the container fill its depth
        // layer.
        rect.anchorMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        rect.anchoredPosition3D = Vector3.zero;
        rect.anchoredPosition = Vector3.zero;
        rect.sizeDelta = Vector2.zero;
        rect.localScale = Vector3.one;
        UILoadComponent loadComp = go.AddComponent<UILoadComponent>();
        if (loadedDelegate != null)
        {
            loadComp.m_loadedUIDelegate = loadedDelegate;
        }
        
        // The container is returned at once. The delegate runs from UILoadComponent once the
        // object is delivered.
        loadComp.LoadImm(fileName, typeof(GameObject), "default");      
        return go;
    }
    public GameObject LoadUIDelegate(string fileName, LoadedUIDelegate loadedDelegate, int index = 0)
    {     
        return LoadUI(fileName, index, loadedDelegate);
    }

    public GameObject GetUI(string name)
    {
        GameObject go = null;
        if (m_uiDir.TryGetValue(name, out go))
        {
            return go;
        }
        return go;
    }

    public void DestoryUI(string name)
    {
        if (m_uiDir.ContainsKey(name))
        {
            // Destroy takes effect at the end of the frame, while DestoryUIImm destroys at once.
            GameObject.Destroy(m_uiDir[name]);
            m_uiDir.Remove(name);
        }
    }
    public void DestoryUIImm(string name)
    {
        if (m_uiDir.ContainsKey(name))
        {
            GameObject.DestroyImmediate(m_uiDir[name]);
            m_uiDir.Remove(name);
        }
    }
    public void DestoryAllUI()
    {
        var it = m_uiDir.GetEnumerator();
        while (it.MoveNext())
        {          
            GameObject.Destroy(it.Current.Value);
        }
        m_uiDir.Clear();
    }
    public void HideUI(string name)
    {
        if (m_uiDir.ContainsKey(name))
        {
            m_uiDir[name].SetActive(false);
        }
    }
    /// <summary>
    /// Forgets the entry without destroying the panel.
    /// </summary>
    public void RemoveUI(string name)
    {
        if (m_uiDir.ContainsKey(name))
        {
            m_uiDir.Remove(name);
        }
    }
    public void Out()
    {
        DestoryUIImm("Zhandou");
        DestoryUIImm("Jiesuan");
        DestoryUIImm("Jiesuan_wuxiamoshi_a");
        DestoryUIImm("ShareUI");
    }

    /// <summary>
    /// 设置操作方式
    /// </summary>
    /// <param name="ct"></param>
    public void SetControl(ControlType ct)
    {
        m_controlType = ct;
    }
}
