/*
 * Drives the APK update window. ShowWindow finds the UI and wires two buttons: one opens
 * s_DownLoadPath in the browser, and the other starts an in-app download of s_AutoDownLoadPath
 * through the ApkDownLoad singleton. Progress and completion are read from that singleton's
 * m_rate, and ApkUpdateOver hands the saved file to ForceUpdate.
 */
using System;
using System.IO;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class ApkUpdateComponent : MonoBehaviour
{
    public static string s_DownLoadPath;
    public static string s_AutoDownLoadPath;
    public static string s_path=Application.temporaryCachePath+"/lengGeng";
    public bool m_bIsDone = false;
    static string m_file;
    static GameObject m_ui;
    static Slider m_updateRate;
    bool m_startDownload = false;

    public void ShowWindow()
    {
		m_ui = GameObject.Find("UI_Root/lenggengxin");
        m_updateRate = m_ui.transform.FindChild("Slider").GetComponent<Slider>();

		GameObject btnLeft = m_ui.transform.FindChild("bg/Image/Button").gameObject;
		GameObject btnRight = m_ui.transform.FindChild("bg/Image/Button (1)").gameObject;
        btnLeft.GetComponent<Button>().onClick.AddListener(ToHttpDownLoad);
        btnRight.GetComponent<Button>().onClick.AddListener(AutoUpdate);
    }

    public void ToHttpDownLoad()
    {
        Application.OpenURL(s_DownLoadPath);
    }
    
    public void AutoUpdate()
    {
        // Ignores further clicks once a download has started.
        if (m_startDownload)
        {
            return;
        }
        m_startDownload = true;

        m_updateRate.gameObject.SetActive(true);
        ApkUpdate(s_AutoDownLoadPath);
    }

    public static void UpdateRate()
    {
        // The slider shows 1 minus progress; for example, m_rate 0.25 gives 0.75.
        m_updateRate.value = 1f-GetRate();
    }

    public static void ClearAutoApk()
    {
        if (Directory.Exists(s_path))
        {
            Directory.Delete(s_path, true);
        }
    }

    public static void ApkUpdate(string url)
    {
        if (!Directory.Exists(s_path))
        {
            Directory.CreateDirectory(s_path);
        }
        int slashIndex = url.LastIndexOf("/");
        // Substring keeps the last slash, so .../a/game.apk appends "/game.apk" after s_path and
        // "/". A url with no slash makes slashIndex -1, and Substring then throws.
        m_file = s_path + "/"+url.Substring(slashIndex, url.Length - slashIndex);
        
        ApkDownLoad.GetInstance().DownLoad(url, m_file);
    } 
    public void ApkUpdateOver()
    {
        // Uses the m_file path stored by the last ApkUpdate call.
        ServiceProvide.GetInstance().baseInfo.ForceUpdate(m_file);
        ApkDownLoad.GetInstance().DownLoadOK();
    }

    public static float GetRate()
    {
        return ApkDownLoad.GetInstance().m_rate;
    }

    public bool isDown()
    {
        // True after ApkDownLoad sets m_rate to 2 on completion.
        return ApkDownLoad.GetInstance().m_rate > 1.1f;
    }

    public void OnDestroy()
    {
        ApkDownLoad.GetInstance().DownLoadOK();
    }
}
