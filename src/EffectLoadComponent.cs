/*
 * This loader component loads an effect asset and then applies a stored rotation. It also calls an
 * optional callback with the loaded object.
 */
using Pro;
using System;
using UnityEngine;

public class EffectLoadComponent : LoadComponent
{
    public delegate void LoadEffectDelegate(GameObject go);

    private float m_rx = 0;
    private float m_ry = 0;
    private float m_rz = 0;
    private bool useDefaultRot = true;
    private Quaternion m_targetRotation;

    private LoadEffectDelegate m_loadEffectDelegate;

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void OnLoadedGameObject(GameObject obj, string file, string name)
    {
        base.OnLoadedGameObject(obj, file, name);
        // This runs after the base handler, so the rotation stored by SetRotation overrides any
        // rotation set during loading.
        transform.localRotation = m_targetRotation;

        if (m_loadEffectDelegate != null)
        {
            m_loadEffectDelegate(obj);
        }
    }


    /// <summary>
    /// The callback is stored before LoadImm starts, so a load that finishes immediately still
    /// reaches it.
    /// </summary>
    public void PreLoadEffect(LoadEffectDelegate dlgt, string file, System.Type type = null, string name = "default")
    {
        m_loadEffectDelegate = dlgt;

        LoadImm(file, type, name);
    }

    /// <summary>
    /// Call this before loading; the rotation is read only when the load completes.
    /// </summary>
    public void SetRotation(Quaternion targetRotation)
    {
        m_targetRotation = targetRotation;
    }
}
