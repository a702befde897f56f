/*
 * Loads a share picture prefab once, has it produce a screenshot through a callback, and fills a
 * QR code generator with the same link settings. GetSharePicture creates a holder object whose
 * ShareLoadComponent loads the file under the key "default". When loading finishes, or at once if
 * it already has, OnLoaded copies the settings into the prefab's UiShareTexture and starts
 * ShareShot with the stored callback. UnLoad destroys the holder so that the next call loads the
 * prefab again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
public class ShareManager:Singleton<ShareManager>
{
	public List<string> MList;
	public Sprite sprite;
	protected GameObject m_Obj = null;
	public string Url = ServerSettings.Http + "/short_url/shorten.json";
	public string Longurl = ServerSettings.Http + "/she/2016yq/ulink.html?uid=";
	public string AppId = "YOUR_WEIBO_APP_KEY";
	public string Uid = "1234";
	public virtual GameObject GetSharePicture(string file, UnityEngine.Events.UnityAction<string,string> cb)
	{
		// Set first: a picture already loaded is shot at once, with this callback.
		this.OnCompleteShot = cb;
		if (null == this.m_Obj) {
			this.m_Obj = new GameObject ();
			ShareLoadComponent shareComp = this.m_Obj.AddComponent<ShareLoadComponent> ();
			shareComp.Load (file, null, "default");
		} else {
			ShareLoadComponent loadComp = this.m_Obj.GetComponent<ShareLoadComponent> ();
			// If loading is still in progress, nothing happens here; the finished load triggers
			// the shot with the latest callback.
			if (loadComp.m_bLoaded) {
				loadComp.ShareLoaded ();
			}
		}
		return this.m_Obj;
	}
	
	public virtual void UnLoad()
	{
		if(null == this.m_Obj)
		{
			return;
		}
		UnityEngine.Object.Destroy(this.m_Obj);
		this.m_Obj = null;
		this.OnCompleteShot = null;
	}
	private event UnityAction<string,string> OnCompleteShot;
	
	public void OnLoaded (GameObject obj)
	{
		Assets.CommonCode.SharePicture.UiShareTexture uiShareTexture=obj.GetComponent<Assets.CommonCode.SharePicture.UiShareTexture>();
		uiShareTexture.Url = Url;
		uiShareTexture.MList = MList;
		uiShareTexture.AppId = AppId;
		uiShareTexture.Longurl = Longurl;
		uiShareTexture.Uid = Uid;
		uiShareTexture.sprite = sprite;
		uiShareTexture.ShareShot (this.OnCompleteShot);
	}
	public void GetQrCode(UnityAction<string,Texture2D> cb)
	{

		// Only the link settings are copied here; MList and sprite go only to the share picture.
		Assets.CommonCode.SharePicture.GenerateQrCode qrCode = Singleton<Assets.CommonCode.SharePicture.GenerateQrCode>.GetInstance ();
		qrCode.Url = Url;
		qrCode.AppId = AppId;
		qrCode.Longurl = Longurl;
		qrCode.Uid = Uid;
		qrCode.GetQrCode (cb);
	}
}
