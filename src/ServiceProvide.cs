/*
 * Runs login as a chain: a registration step, then a signed verification request whose reply
 * yields the session token and account id. RegistSDK first posts an onRegister event. In test mode
 * it posts a tourist registration and feeds the returned token to RequestSDKOK; in multi-channel
 * mode it opens the channel login UI; otherwise it starts the native SDK login, whose callbacks
 * re-enter through ChannelBackSuccess or BackSuccessAndroid. Both registration results lead to
 * WaitVerification, which on success stores the results on BaseVersionManager and tells its
 * interface to initialise or switch account.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Text;


[Serializable]
public class ChannelJsonGet{
	public ChannelJsonGetData data;
}

[Serializable]
public class ChannelJsonGetData{
	public string token;
}

[Serializable]
public class ServerJsonPost{
	public string appvers;
	public string token;
	public string device;
	public string deviceuuid;
	public string os;
	public string osvers;
	public string sign;
}
[Serializable]
public class SendServerJsonPost{
	public ServerJsonPost data;
	public int channel;
}

[Serializable]
public class ServerJsonGet{
	public string token;
	public string account_id;
}
    
public class ServiceProvide : SingletonComponent<ServiceProvide>{
	/// <summary>
	/// Stays false until the first successful verification; after that, each new verification is
	/// treated as an account switch.
	/// </summary>
	public bool loggedIn = false;
	public delegate void HTTPRequestCallBackFun(int StatusCode, string ResponseContent, object CallParam);
	public BaseInfo baseInfo;
	/// <summary>
	/// Counts failed requests in the current WaitVerification chain; reaching 4 ends the chain with
	/// DisConnection.
	/// </summary>
	private int m_failCount;

	public void RegistSDK(){
		SingletonComponent<ServiceProvide>.GetInstance ().PostData ("onRegister", 1, "OK");
		if (baseInfo.m_bTest) {
			
			WWWForm postForm = new WWWForm ();
			postForm.AddField ("appid", baseInfo.appid);
			postForm.AddField ("appvers", baseInfo.appvers);
			postForm.AddField ("device", baseInfo.device);
			postForm.AddField ("deviceuuid", baseInfo.deviceuuid);
			postForm.AddField ("fun", "TouristRegist");
			postForm.AddField ("os", baseInfo.os);
			postForm.AddField ("osvers", baseInfo.osvers);
			postForm.AddField ("passport", baseInfo.passport);
			postForm.AddField ("source", baseInfo.source);
			postForm.AddField ("time", baseInfo.time);
			// The signature source concatenates the field values in the order they were added,
			// appends appSecret, and is hashed to lowercase MD5.
			string signSource = baseInfo.appid + baseInfo.appvers + baseInfo.device + baseInfo.deviceuuid + "TouristRegist"
			              + baseInfo.os + baseInfo.osvers + baseInfo.passport + baseInfo.source + baseInfo.time + baseInfo.appSecret;
			string sign = Encryption.md5 (signSource).ToLower();
			postForm.AddField ("sign", sign);
			string url = ServerSettings.Http + "/OAuth1/User/TouristRegist";
			WWW www = new WWW(url,postForm);
			this.StartCoroutine(WaitForRequestChannel(www,url,postForm));
		}
		else if (baseInfo.m_MultiChannel) {
			BaseVersionManager.GetInstance ().VersionInterface.ChannelLoginUI();
		} else {
			baseInfo.InitChannelSDK();
		}
	}
	IEnumerator WaitForRequestChannel(WWW www,string url,WWWForm form){
		while(!www.isDone){
			yield return new WaitForEndOfFrame();
		}
		// On error it reposts the same form after one frame; unlike verification, it keeps no
		// failure count.
		if (www.error != null) {
			print (www.error);
			yield return new WaitForEndOfFrame();
			www.Dispose();
			www = new WWW (url, form);
			this.StartCoroutine (WaitForRequestChannel (www, url, form));
		} else {
			if (www.isDone) {
				// Expects a body shaped like {"data":{"token":...}}; that token replaces
				// baseInfo.token before verification starts.
				ChannelJsonGet channelget = JsonUtility.FromJson<ChannelJsonGet> (www.text);
				this.baseInfo.token = channelget.data.token;
				RequestSDKOK ();
			}
			www.Dispose();
		}
	}

	public void ChannelBackSuccess (string strs){
		baseInfo.OnSDKInitSuccess (strs);
	}
	public void OnChannelLogoutSuccess (string strs){
		baseInfo.OnSDKLogoutSuccess (strs);
	}
	public void BackSuccessAndroid(string strs){
		baseInfo.OnSDKInitSuccessAndroid (strs);
	}
	public void OnSDKInitSuccess(){
		RequestSDKOK ();
	}
	public void RequestSDKOK(){
		WaitVerification ();
	}
	public void LogoutSDK(){
		baseInfo.LogoutChannelSDK ();
	}
	public void WaitVerification(){
		Debug.Log ("WaitVerification:deviceuuid:"+baseInfo.deviceuuid);
		// Each verification has its own tries.
		m_failCount = 0;
		SendServerJsonPost sendpost = new SendServerJsonPost ();
		ServerJsonPost post = new ServerJsonPost ();
		post.appvers = baseInfo.appvers;
		post.token = baseInfo.token;
		post.device = baseInfo.device;
		post.deviceuuid = baseInfo.deviceuuid;
		post.os = baseInfo.os;
		post.osvers = baseInfo.osvers;
		// Keys appear in alphabetical order with no separators, followed by appSecret. For
		// example, appvers 1.0.0 and device Phone start the source with
		// "appvers=1.0.0device=Phone".
		string signSource = "appvers="+baseInfo.appvers+"device="+baseInfo.device+"deviceuuid="+baseInfo.deviceuuid
			+"os="+baseInfo.os+"osvers="+baseInfo.osvers+"token="+baseInfo.token+baseInfo.appSecret;
		string sign = Encryption.md5 (signSource).ToLower();
		post.sign = sign;
		sendpost.data = post;
		sendpost.channel = baseInfo.channel;
		string json = JsonUtility.ToJson (sendpost);
		// The whole JSON text is percent-encoded byte by byte and posted as the raw body.
		WWW www = new WWW(baseInfo.phpVersion,System.Text.Encoding.UTF8.GetBytes(UrlEncode(json)));
		this.StartCoroutine(WaitForRequestServer(www,json));
	}
	/// <summary>
	/// Encodes every UTF-8 byte, letters included, as % plus two lowercase hex digits: "A" gives
	/// "%41", "é" gives "%c3%a9", and an empty string gives an empty string.
	/// </summary>
	public static string UrlEncode(string str)
	{
		StringBuilder sb = new StringBuilder();
		byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str);
		for (int i = 0; i < byStr.Length; i++)
		{
			sb.Append(@"%" + Convert.ToString(byStr[i],16).PadLeft(2, '0'));
		}

		return sb.ToString();
	}
	IEnumerator WaitForRequestServer(WWW www,string json){
		while(!www.isDone){
			yield return new WaitForEndOfFrame();
		}
		if (www.error != null) {
			m_failCount++;
			print (www.error);
			// Retries after one frame; after four failures in total, it reports DisConnection
			// instead of reposting.
			yield return new WaitForEndOfFrame();
			www.Dispose();
			if (m_failCount < 4) {
				www = new WWW (baseInfo.phpVersion, System.Text.Encoding.UTF8.GetBytes (UrlEncode (json)));
				this.StartCoroutine (WaitForRequestServer (www, json));
			} else {
				BaseVersionManager.GetInstance ().VersionInterface.DisConnection ();
			}
		} else {
			if (www.isDone) {
				Debug.Log ("WaitServerInfo");
				ServerJsonGet serverget = JsonUtility.FromJson<ServerJsonGet> (www.text);
				// Expects token and account_id in the reply; they are stored on the version
				// manager before the onLogin event is posted.
				BaseVersionManager.GetInstance ().token = serverget.token;
				BaseVersionManager.GetInstance ().userid = serverget.account_id;
				SingletonComponent<ServiceProvide>.GetInstance ().PostData ("onLogin", 1, "OK");
				if (!this.loggedIn) {
					this.loggedIn = true;
					BaseVersionManager.GetInstance ().VersionInterface.InitManager ();
				} else {
					BaseVersionManager.GetInstance ().VersionInterface.SwitchAccount ();
				}
			}
			www.Dispose ();
		}
	}
	public void AndroidSDKShareText(int wxType, string textContent)
	{
		baseInfo.SDKShareText (wxType, textContent);
	}
	public void AndroidSDKShareImage(int wxType, string imageAddress, string smallImageAddress)
	{
		baseInfo.SDKShareImage (wxType, imageAddress, smallImageAddress);
	}
	public void AndroidSDKShareWebpage(int wxType, string Url, string NikeName, string Title, string Description,  string iconAddress)
	{
		// Appends the encoded name as an extra query parameter, so Url should already hold a query
		// string: "page?id=1" with name "A" becomes "page?id=1&n=%41".
		string shareUrl = Url + "&n=" + UrlEncode(NikeName);
		baseInfo.SDKShareWebpage (wxType, shareUrl, Title, Description, iconAddress);
	}
	public void ShareSuccessAndroid (string strs){
		BaseVersionManager.GetInstance ().VersionInterface.ShareSuccess ();
	}
	public void RechargeSuccess(){
		BaseVersionManager.GetInstance ().VersionInterface.RechargeSuccess ();
	}

	public void PostData(string dkey,int dtype,string dvalue){
		int timeStamp = GetTimeStamp ();
		WWWForm postForm = new WWWForm ();
		postForm.AddField ("appid", baseInfo.appid);
		postForm.AddField ("area", baseInfo.area);
		// device is percent-encoded in both the form field and the signature source, so the two
		// match.
		postForm.AddField ("device", UrlEncode(baseInfo.device));
		postForm.AddField ("deviceuuid", baseInfo.deviceuuid);
		postForm.AddField ("dkey", dkey);
		postForm.AddField ("dtype", dtype);
		postForm.AddField ("dvalue", dvalue);
		postForm.AddField ("from", baseInfo.channel);
		postForm.AddField ("fun", "PostData");
		postForm.AddField ("os", baseInfo.os);
		postForm.AddField ("osvers", baseInfo.osvers);
		postForm.AddField ("time", timeStamp);
		// The values are concatenated in the same order as the form fields, with "PostData" at the
		// fun position and appSecret last.
		string signSource = baseInfo.appid + baseInfo.area + UrlEncode(baseInfo.device) + baseInfo.deviceuuid + dkey + dtype + dvalue + baseInfo.channel + "PostData"
			+ baseInfo.os + baseInfo.osvers + timeStamp + baseInfo.appSecret;
		string sign = Encryption.md5 (signSource).ToLower();
		postForm.AddField ("sign", sign);
		string url = ServerSettings.Http + "/OAuth1/Game/PostData";

		// No callback is passed, so nothing handles the reply.
		HTTPRequester.SendHTTPPostRequest (url, postForm.data, null, 0);
	}
	public int GetTimeStamp()
	{
		DateTime dt = DateTime.Now;
		// Ticks are 100 ns units, so dividing the UTC difference from the 1970 epoch by 10,000,000
		// gives whole seconds; one minute after the epoch yields 60.
		long timeStamp = (dt.ToUniversalTime().Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / 10000000;
		return (int)timeStamp;
	}
	/// <summary>
	/// Polls a form post each frame and reposts the same form after one frame on error; on success
	/// it only prints the reply.
	/// </summary>
	IEnumerator WaitForRequestPostData(WWW www,string url,WWWForm form){
		while(!www.isDone){
			yield return new WaitForEndOfFrame();
		}
		if (www.error != null) {
			print (www.error);
			yield return new WaitForEndOfFrame();
			www.Dispose();
			www = new WWW (url, form);
			this.StartCoroutine (WaitForRequestPostData (www, url, form));
		} else {
			if (www.isDone) {
				print ("WaitForRequestPostData" + www.text);
			}
			www.Dispose();
		}
	}
}
