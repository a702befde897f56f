/*
 * Keeps an online flag that OffLineFunc clears and LineFunc sets, and stores the time the
 * connection was lost. LoginDisConnection activates the duanxianquit panel under UI_Root and hooks
 * its button to QuitGame, which closes the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class PacManOffLineManager : SingletonComponent<PacManOffLineManager>
{
    private bool m_Line = true;
    public bool m_bSwitchAccount;
    bool m_PlayStop = false;
    float m_fLastTime;
    float m_fCurTime;
    bool m_bShowQuit = false;
    GameObject duanXianObj;



    public bool Line
    {
        get { return m_Line; }
        set { m_Line = value; }
    }

    public bool PlayStop
    {
        get { return m_PlayStop; }
        set { m_PlayStop = value; }
    }

    public void OffLineFunc()
    {
        m_Line = false;
        // Time.time at the moment the connection is marked lost.
        m_fLastTime = Time.time;
    }

    public void LineFunc()
    {
        m_Line = true;
        m_bShowQuit = false;
    }

    private void Update()
    {
    }

    public void LoginDisConnection()
    {
        duanXianObj = GameObject.Find("UI_Root").transform.FindChild("duanxianquit").gameObject;
        if (duanXianObj != null)
        {
            duanXianObj.SetActive(true);
            GameObject okBtn = duanXianObj.transform.FindChild("bg/Button").gameObject;
            // Every call adds one more listener to the same button, but one quit is enough to end
            // the application.
            okBtn.GetComponent<Button>().onClick.AddListener(QuitGame);
        }
    }

    protected void QuitGame()
    {
        // Has no effect when running inside the Unity editor.
        Application.Quit();
    }

    
}
