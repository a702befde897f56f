/*
 * Handles a temporary blocking object on the map grid. SetBlock registers it as an item at its
 * cell and marks that cell unwalkable. Update clears both after five seconds and destroys the
 * object.
 */
using UnityEngine;
using System;

public class BlockComponent : MonoBehaviour
{
    public float m_StartTime;
    void Awake()
    {
        // The five-second lifetime is counted from Awake, not from SetBlock.
        m_StartTime = Time.time;
    }

    void Update()
    {
        if (Time.time - m_StartTime > 5.0f)
        {
            Pacman.Position pos = Singleton<MapManager>.GetInstance().VectorToPosition(this.transform.position);
            PacObjInfo info = this.GetComponent<PacObjInfo>();
            // Both map-state calls are skipped when PacObjInfo or the map state is missing, but
            // the object is still destroyed.
            if (info != null && Singleton<MapManager>.GetInstance().m_pacmanState != null)
            {
                Singleton<MapManager>.GetInstance().m_pacmanState.DeleteItem(info.GetInfo<UInt64>(PacObjInfo.ID, 0));
                Singleton<MapManager>.GetInstance().m_pacmanState.SetBlock(pos.X, pos.Y, MapManager.NOBEAN);
            }
            UnityEngine.Object.DestroyImmediate(this.gameObject);
        }
    }

    public void SetBlock()
    {
        PacObjInfo info = this.GetComponent<PacObjInfo>();
        if (info == null)
        {
            return;
        }
        Pacman.Position pos = Singleton<MapManager>.GetInstance().VectorToPosition(this.transform.position);
        Singleton<MapManager>.GetInstance().m_pacmanState.UpdateItem(info.GetInfo<UInt64>(PacObjInfo.ID, 0), pos.X, pos.Y, MapManager.NOBEAN);
        Singleton<MapManager>.GetInstance().m_pacmanState.SetBlock(pos.X, pos.Y, MapManager.NOWALK);
    }
}
