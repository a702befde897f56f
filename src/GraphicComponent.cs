/*
 * Loads a character model through its LoadComponent base. Once the model is loaded, it sets this
 * object's rotation to a fixed value and passes the model to the callback stored by PreLoadChar.
 */
using System;
using UnityEngine;

public class GraphicComponent : LoadComponent
{
    public delegate void PreLoadCharDelegate(GameObject go);

    PreLoadCharDelegate							m_preLoadCharDelegate;

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void OnLoadedGameObject(GameObject obj, string file, string name)
    {
        base.OnLoadedGameObject(obj, file, name);

        transform.localRotation = Quaternion.Euler(-90, 0, 180);

        if (null != m_preLoadCharDelegate)
        {
            m_preLoadCharDelegate(obj);
        }
    }

    /// <summary>
    /// load the game object synchronize
    /// </summary>
    /// <returns></returns>
    public void PreLoadChar(PreLoadCharDelegate dlgt, string file, System.Type type = null, string name = "default")
    {
        // The callback is stored before LoadImm so it is in place when loading completes. A later
        // call replaces it.
        m_preLoadCharDelegate = dlgt;
        LoadImm(file, type, name);
    }
}
