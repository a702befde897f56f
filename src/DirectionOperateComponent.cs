/*
 * Turns a pointer entering one of four direction buttons into a move order. Entering button i
 * lights its paired highlight, dims the previous one and sends the direction at the same index in
 * _sDirection. So m_directions must be ordered Up, Down, Left, Right, with m_selectedImag matching
 * it, and leaving a button clears the highlight. Online play hands the direction to
 * RoleControlManager, while offline play writes it into the main role's info.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DirectionOperateComponent : MonoBehaviour {
    [SerializeField]
    GameObject[] m_directions;
    [SerializeField]
    GameObject[] m_selectedImag;

    static string[] _sDirection = { CharManager.Up, CharManager.Down, CharManager.Left, CharManager.Right };
    /// <summary>
    /// A value of -1 means no highlight is lit.
    /// </summary>
    private int m_lastSelectedIndex = -1;

    void Awake()
    {
        foreach (var item in m_directions)
        {
            EventTriggerListener.Get(item).onEnter = onEnter;
            EventTriggerListener.Get(item).onExit = onExit;
        }

        foreach (var item in m_selectedImag)
        {
            item.SetActive(false);
        }
    }

    void onEnter(GameObject go)
    {
        for (int i = 0; i < m_directions.Length; i++)
        {
            if (go.Equals(m_directions[i]))
            {     
                if (m_lastSelectedIndex != -1)
                {
                    m_selectedImag[m_lastSelectedIndex].SetActive(false);
                }

                m_lastSelectedIndex = i;
                m_selectedImag[m_lastSelectedIndex].SetActive(true);

                SetDirection(_sDirection[i]);
            }
        }
    }

    void onExit(GameObject go)
    {
        if (m_lastSelectedIndex != -1)
        {
            m_selectedImag[m_lastSelectedIndex].SetActive(false);
            m_lastSelectedIndex = -1;
        }
    }

    void SetDirection(string drct)
    {
        if (GameMain.GetInstance().m_IsOnline)
        {
            Singleton<PacmanOL.RoleControlManager>.GetInstance().MoveControl(drct);
        }
        else
        {
            var mainRole = SingletonComponent<CharManager>.GetInstance().m_mainRole;
            if (mainRole != null)
            {
                var info = mainRole.GetComponent<PacObjInfo>();
                if (info != null)
                {
                    // Offline, this only sets the main role's run state and wanted direction in
                    // its info.
                    info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
                    info.SetInfo<string>(PacObjInfo.WANTDIR, drct);
                }
            }
        }
    }
}
