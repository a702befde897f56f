/*
 * Fetches the version and server list from the version server and reports them to an
 * IVersionInterface. CreateInstance builds the single component once and stores the interface.
 * ConnectVersion then posts a signed JSON body and starts WaitServerInfo, which polls the request
 * each frame and retries on error. On success it fills ServerInfo, VersionNumber and the download
 * URLs before calling VersionUpdate. ConnectVersionLogin hands over to ServiceProvide.RegistSDK,
 * whose verification result is later written into token and userid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;


[Serializable]
public class VersionJsonPost{
	public int channel;
	public int type;
	public string sign;
}

[Serializable]
public class versionservers{
	public string ip;
	public int port;
}

[Serializable]
public class VersionJsonGet{
	public int state;
	public string auto_download_url;
	public string download_url;
	public string update_url;
	public string version;
	public List<versionservers> servers;
}

public class BaseVersionManager : MonoBehaviour{
	public string token;
	public string userid;
	/// <summary>
	/// Flattened ip/port pairs: entry 2k is server k's ip and entry 2k+1 is its port, both as text.
	/// </summary>
	public string[] ServerInfo;
	public string VersionNumber;
	public string autoDownLoadURL;
	/// <summary>
	/// Counts failed version requests on this component; the retry chain stops once the count
	/// reaches 4.
	/// </summary>
	private int m_failCount;
	private IVersionInterface m_VersionInterface;

	public IVersionInterface VersionInterface{
		get{
			return this.m_VersionInterface;
		}
	}
	
	protected string download_url;
	protected static BaseVersionManager m_instance;
	/// <summary>
	/// Every instance that awakes overwrites the static, so the most recent one wins; AddComponent
	/// in CreateInstance triggers this as well.
	/// </summary>
	void Awake(){
		m_instance = this;
	}
	public static BaseVersionManager GetInstance(){
		return m_instance;
	}
	/// <summary>
	/// Only the first call creates the object and stores versionInterface. Later calls return the
	/// existing instance and ignore the argument, and the 'as' cast yields null if that instance is
	/// not a T.
	/// </summary>
	public static T CreateInstance<T>(IVersionInterface versionInterface) where T:BaseVersionManager{
		if (null == m_instance) {
			GameObject obj = new GameObject ();
			obj.name = "VersionManager";
			m_instance=obj.AddComponent<T>();	
			m_instance.m_VersionInterface = versionInterface;
		}
		return m_instance as T;
	}
	public virtual void Init() {
		
	}

	// 连接版本服
	public void ConnectVersion(){
		VersionJsonPost versionpost = new VersionJsonPost ();
		versionpost.channel = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.channel;
		versionpost.type = SingletonComponent<ServiceProvide>.GetInstance().baseInfo.type;
		// The signature is MD5 over "channel=" + channel + "type=" + type + appSecret with no
		// separators; channel 100000 and type 1 give "channel=100000type=1" followed by the
		// secret.
		string signSource = "channel=" + SingletonComponent<ServiceProvide>.GetInstance ().baseInfo.channel 
			+ "type=" + SingletonComponent<ServiceProvide>.GetInstance ().baseInfo.type
			+ SingletonComponent<ServiceProvide>.GetInstance ().baseInfo.appSecret;
		string sign = md5 (signSource).ToLower();
		versionpost.sign = sign;
		string json = JsonUtility.ToJson (versionpost);
		WWW www = new WWW(SingletonComponent<ServiceProvide>.GetInstance().baseInfo.url,System.Text.Encoding.UTF8.GetBytes(json));
		this.StartCoroutine(WaitServerInfo(www,json));
	}
	public string md5(string source){
		MD5CryptoServiceProvider md5=new MD5CryptoServiceProvider();
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(source);
		byte[] md5data = md5.ComputeHash(bytes,0,bytes.Length);
		md5.Clear ();
		string str_md5 = string.Empty;
		for(int i=0;i<md5data.Length;i++){
			// Each byte becomes two lowercase hex digits, e.g. 0x0a gives "0a", so the 16-byte
			// hash yields 32 characters.
			str_md5 += Convert.ToString (md5data [i], 16).PadLeft (2, '0');
		}
		str_md5 = str_md5.PadLeft (32, '0');
		return str_md5;
	}
	IEnumerator WaitServerInfo(WWW www,string json){
		while(!www.isDone){
			yield return new WaitForEndOfFrame();
		}
		if (www.error != null) {
			m_failCount++;
			print (www.error);
			// Waits 5 seconds before retrying; with the limit of 4, at most four attempts are made
			// in total before DisConnection is reported.
			yield return new WaitForSeconds (5f);
			www.Dispose();
			if (m_failCount < 4) {
				www = new WWW (SingletonComponent<ServiceProvide>.GetInstance ().baseInfo.url, System.Text.Encoding.UTF8.GetBytes (json));
				this.StartCoroutine (WaitServerInfo (www, json));
			} else {
				m_VersionInterface.DisConnection ();
			}
		} else {
			if (www.isDone) {
				print ("WaitServerInfo"+www.text);
				VersionJsonGet versionget = JsonUtility.FromJson<VersionJsonGet> (www.text);
				this.download_url = versionget.download_url;
				this.autoDownLoadURL = versionget.auto_download_url;
				this.ServerInfo = new string[versionget.servers.Count * 2];
				// Example: servers [{ip a, port 80}, {ip b, port 81}] give ServerInfo
				// ["a","80","b","81"].
				for (int i = 0; i < versionget.servers.Count*2; i += 2) {
					this.ServerInfo [i] = versionget.servers [i / 2].ip.ToString ();
					this.ServerInfo [i+1] = versionget.servers [i / 2].port.ToString ();
				}
				this.VersionNumber = versionget.version;
				m_VersionInterface.VersionUpdate (versionget.version, versionget.update_url, versionget.download_url, versionget.auto_download_url);
			}
			www.Dispose();
		}
	}
	public void ConnectVersionLogin(){
		SingletonComponent<ServiceProvide>.GetInstance ().RegistSDK ();
	}
}
