/*
 * This singleton creates, plays and removes effects. CreateEffect first reuses a pooled object for
 * the ID. Otherwise it builds a new object named after the ID, with an EffectComponent and, unless
 * preloading, a loader for the configured model. The Play methods then position the object through
 * EffectComponent.
 */
using Pro;
using UnityEngine;

public class EffectManager : Singleton<EffectManager> {
    public GameObject m_effectRoot;

    /// <summary>
    /// Run Init before PlayEffectInEffectRoot, which parents effects under m_effectRoot.
    /// </summary>
    public void Init()
    {
        if (null == m_effectRoot)
        {
            m_effectRoot = new GameObject("Effects");
        }

        m_effectRoot.SetActive(true);
    }

    public GameObject CreateEffect(int effectID,Quaternion rotation,bool bPreload=false)
    {
        GameObject go = null;

        go = GameObjPool.GetInstance().GetCanUse(EObjType.eEffect, effectID);

        // A pooled object is returned as-is, without applying the rotation or loading the model
        // again.
        if (go != null)
            return go;

        effectConfig cfg = ConfigManager.GetConfig().effect(effectID);

        string file = cfg.model;

        go = new GameObject();
        go.name = effectID.ToString();
        go.AddComponent<EffectComponent>();
        
        // With bPreload, no loader is added, so the object has no model until something loads one.
        if (!bPreload)
        {
            EffectLoadComponent loadEffect = go.AddComponent<EffectLoadComponent>();

            loadEffect.SetRotation(rotation);
            loadEffect.LoadImm(file, typeof(GameObject), "default");
        }
        return go;
    }

    /// <summary>
    /// 放出由ID指定的特效...
    /// </summary>
    /// <param name="effectID">Effect identifier.</param>
    /// <param name="player">Player.</param>
   
    public GameObject PlayEffect(int effectID, GameObject player, bool bAutoRecycle=true)
    {
        GameObject go = CreateEffect(effectID, Quaternion.Euler(0, 0, 0));

       EffectComponent effect = go.GetComponent<EffectComponent>();

       effect.Play(effectID, player,bAutoRecycle);

        return go;
    }

    /// <summary>
    /// 放出由ID指定的特效到特效根目录...
    /// </summary>
    /// <param name="effectID">Effect identifier.</param>
    public GameObject PlayEffectInEffectRoot(int effectID, Transform trans, bool bAutoRecycle)
    {
        // Root-level effects are loaded with a fixed Euler rotation of -90 degrees on X and 180
        // degrees on Z.
        GameObject go = CreateEffect(effectID, Quaternion.Euler(-90, 0, 180));

        EffectComponent effect = go.GetComponent<EffectComponent>();

        effect.PlayInEffectRoot(effectID, trans.position, bAutoRecycle);

        return go;
    }

    /// <summary>
    /// 安指定的Id删除角色身上的特效
    /// </summary>
    /// <param name="effectID">Effect identifier.</param>
    /// <param name="player">Player.</param>
    public void DeleteEffectByID(int effectID, GameObject player)
    {
        // The root node contains all effects.
        EffectComponent[] effects = player.GetComponentsInChildren<EffectComponent>();

        // Destroy all child matching ID.
        if (effects != null)
        {
            // The loop walks backwards and destroys at once rather than recycling, so removed
            // effects never return to the pool. GetComponentsInChildren skips inactive objects and
            // includes the player itself.
            for (int i = effects.Length - 1; i >= 0 ; i--)
            {
                if (effects[i].m_tid == effectID)
                {
                    GameObject.DestroyImmediate(effects[i].gameObject);
                }
            }
        }
    }
}
