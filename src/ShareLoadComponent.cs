/*
 * After the base load handling, marks the share prefab as loaded and passes the object stored
 * under "default" to ShareManager.OnLoaded, if that key is present.
 */
using System;
using UnityEngine;
public class ShareLoadComponent:LoadComponent
{
	public bool m_bLoaded = false;
	
	public override void OnLoadedGameObject (UnityEngine.GameObject obj, string file, string name)
	{
		base.OnLoadedGameObject (obj, file, name);
		this.m_bLoaded = true;
		ShareLoaded ();
	}

	public void ShareLoaded()
	{
		UnityEngine.Object loadObj;
		if (this.m_dicLoadedMap.TryGetValue ("default", out loadObj)) {
			Singleton<ShareManager>.GetInstance ().OnLoaded (loadObj as GameObject);
		}
	}
}
