/*
 * Attached to each pooled effect object, this component places the effect in the scene and can
 * return it to the pool on a timer. Play parents it under a node of a target object, while
 * PlayInEffectRoot parents it under the shared effect root and keeps a world position. Both record
 * the effect ID in m_tid, which RecycleEffect later uses as the pool key.
 */
using Pro;
using System.Collections.Generic;
using UnityEngine;

public class EffectComponent :MonoBehaviour
{
	public static Dictionary<string, GameObject> m_effectDir;
	
	public int m_tid;
    public void Play(int effectID,GameObject player,bool bAutoRecycle)
    {

        // Stored so the pool and DeleteEffectByID can match this object to its effect ID.
        m_tid = effectID;
        effectConfig cfg = ConfigManager.GetConfig().effect(effectID);
        
        Transform root;

        // An empty nodepath attaches to the player itself. Find searches relative to the player,
        // so the path must start with a child named after the player.
        if (cfg.nodepath == string.Empty)
        {
            root = player.transform;
        }
        else
        {
            root = player.transform.Find(player.name + "/" + cfg.nodepath);
        }

        transform.SetParent(root,false);
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;

        if (bAutoRecycle)
        {
            if (cfg.duration != 0)
            {
                // The configured duration is divided by 1000 to give Invoke's delay in seconds. A
                // duration of 0 uses a fixed 2-second delay instead.
                Invoke("RecycleEffect", cfg.duration/1000);
                
            }
            else
            {
                Invoke("RecycleEffect", 2);
            }
        }

       
    }

	public void PlayInEffectRoot(int effectID, Vector3 position,bool bAutoRecycle)
	{
		m_tid = effectID;
		effectConfig cfg = ConfigManager.GetConfig().effect(effectID);
		
		transform.SetParent(EffectManager.GetInstance().m_effectRoot.transform, false);
		// The world position is set after SetParent, so the effect lands exactly at the given
		// point whatever the root's transform.
		transform.position = position;
		transform.localScale = Vector3.one;
		
		if (bAutoRecycle)

		{
			if (cfg.duration != 0)
			{
				Invoke("RecycleEffect", cfg.duration/1000);
				
			}
			else
			{
				Invoke("RecycleEffect", 2);
			}
		}
	}

    /// <summary>
    /// 回收特效
    /// </summary>
    public void RecycleEffect()
    {
        // Invoke calls this by its string name, so renaming it silently stops auto-recycling.
        if (enabled)
        {
            GameObjPool.GetInstance().SetUnUse(EObjType.eEffect, m_tid, gameObject);
        }
    }

    private void OnDestroy()
    {

    }

}
