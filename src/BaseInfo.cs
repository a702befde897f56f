/*
 * Holds the app, device and session values that the login and version requests sign and send, and
 * bridges calls to the native Android activity. The wrapper methods forward to CallSDKApi, which
 * invokes a same-named Java method on the current Unity player activity, but they do so only when
 * m_bTest is false. The native side reports back through OnSDKInitSuccess or
 * OnSDKInitSuccessAndroid. These overwrite session fields from a semicolon-separated string and
 * then hand control to ServiceProvide, which starts server verification.
 */
using UnityEngine;
using System;

public class BaseInfo {
	/// <summary>
	/// When true, the SDK wrappers below skip their native calls, and ServiceProvide.RegistSDK
	/// takes the tourist registration path instead of the channel SDK path.
	/// </summary>
	public bool m_bTest = true;
	public string appid = "YOUR_APP_ID";
	public string appSecret = "YOUR_APP_SECRET";
	/// <summary>
	/// url is where BaseVersionManager.ConnectVersion posts the version request, and phpVersion is
	/// where ServiceProvide.WaitVerification posts the token check.
	/// </summary>
	public string url = ServerSettings.Http + "/pacman/versionserver/version.php";
	public string phpVersion = ServerSettings.Http + "/pacman/loginserver/login.php";
	public int type = 1;
	public string appvers = "1.0.0";
	/// <summary>
	/// channel and type are both posted and hashed into the version request signature; channel also
	/// goes into the verification and PostData requests.
	/// </summary>
	public int channel = 100000;
	public string code = "1";
	/// <summary>
	/// These start from Unity's SystemInfo values; OnSDKInitSuccess overwrites device, deviceuuid
	/// and os, and the Android variant overwrites only deviceuuid.
	/// </summary>
	public string device = SystemInfo.deviceModel;
	public string deviceuuid = SystemInfo.deviceUniqueIdentifier;
	public string cpscid = string.Empty;
	public bool m_MultiChannel = false;
	public string os = SystemInfo.operatingSystem;
	public string osvers = string.Empty;
	public string passport = string.Empty;
	public string password = string.Empty;
	public string source = string.Empty;
	public string time = "1481009825";
	public string token = string.Empty;

	public string account = string.Empty;
	public int area;
	public string macAddress = string.Empty;
	public int UserId;

	/// <summary>
	/// 强制更新
	/// </summary>
	/// <param name="urlAddress">Url address.</param>
	public virtual void ForceUpdate(string urlAddress){
		if(!m_bTest){
			this.CallSDKApi ("openUrl", urlAddress);
		}
	}

	/// <summary>
	/// 初始化SDK
	/// </summary>
	public virtual void InitChannelSDK(){
		if(!m_bTest){
			this.CallSDKApi ("doSdkLogin");
		}
	}

	/// <summary>
	/// 注销SDK
	/// </summary>
	public virtual void LogoutChannelSDK(){
		if (!m_bTest) {
		}
	}

	/// <summary>
	/// 切换账号
	/// </summary>
	public virtual void SwitchAccount(){
	}
	/// <summary>
	/// 充值
	/// </summary>
	/// <param name="args">Arguments.</param>
	public virtual void Charge(params object[] args){
	}

	/// <summary>
	/// 显示SDK切换账号界面
	/// </summary>
	public virtual void ShowSuspensionFrame(){
		Debug.Log ("ShowSuspensionFrame");
		if (!m_bTest) {
			this.CallSDKApi ("ShowSuspensionFrame");
		}
	}

	/// <summary>
	/// 隐藏SDK切换账号界面
	/// </summary>
	public virtual void HideSuspensionFrame(){
		Debug.Log ("HideSuspensionFrame");
		if (!m_bTest) {
			this.CallSDKApi ("HideSuspensionFrame");
		}
	}

	public virtual void SDKShareText(int wxType, string textContent){
		if (!m_bTest) {
			// wxType 1 or 2 routes to the WX variant; any other value goes to the WB variant, and
			// both receive the type and the text.
			if (wxType == 1 || wxType == 2) {
				this.CallSDKApi ("WXShareText", wxType, textContent);
			} else {
				this.CallSDKApi ("WBShareText", wxType, textContent);
			}
		}
	}
	/// <summary>
	/// SDKs the share image.
	/// </summary>
	/// <param name="imageAddress">Image address.</param>
	/// <param name="smallImageAddress">Small image address.</param>
	/// <param name="wxType">Wx type.</param>
	public virtual void SDKShareImage(int wxType, string imageAddress, string smallImageAddress){
		if (!m_bTest) {
			if (wxType == 1 || wxType == 2) {
				this.CallSDKApi ("WXShareImage", wxType, imageAddress, smallImageAddress);
			} else {
				// The WB variant gets only the full image address; smallImageAddress is not passed
				// on.
				this.CallSDKApi ("WBShareImage", wxType, imageAddress);
			}
		}
	}

	/// <summary>
	/// SDKs the share webpage.
	/// </summary>
	/// <param name="Url">URL.</param>
	/// <param name="Title">Title.</param>
	/// <param name="Description">Description.</param>
	/// <param name="iconAddress">Icon address.</param>
	/// <param name="wxType">Wx type. 微信分享微信朋友圈1   微信朋友2  </param>
	public virtual void SDKShareWebpage(int wxType, string Url, string Title, string Description, string iconAddress){
		if (!m_bTest) {
			if (wxType == 1 || wxType == 2) {
				this.CallSDKApi ("WXShareWebpage", wxType, Url,Title,Description,iconAddress);
			} else {
				this.CallSDKApi ("WBShareWebpage", wxType, Url,Title,Description,iconAddress);
			}
		}
	}

	/// <summary>
	/// SDK的API调用
	/// </summary>
	/// <param name="apiName">API name.</param>
	/// <param name="args">Arguments.</param>
	public virtual void CallSDKApi(string apiName,params object[] args)
	{
		// Looks up the static currentActivity of the Unity player class and calls the named Java
		// method on it with args. Both JNI handles are disposed when the using blocks end, even if
		// the call throws.
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
				jo.Call (apiName, args);
			}
		}
	}

	public void OnSDKInitSuccess(string strs){
		// Expects at least six parts in the order appvers;token;device;deviceuuid;os;osvers, e.g.
		// "1.0.1;abc;Phone;u1;Android;9". Fewer parts throw IndexOutOfRangeException before
		// ServiceProvide is notified.
		string[] parts = strs.Split (';');
		this.appvers = parts [0];
		this.token = parts [1];
		this.device = parts [2];
		this.deviceuuid = parts [3];
		this.os = parts [4];
		this.osvers = parts [5];
		SingletonComponent<ServiceProvide>.GetInstance ().OnSDKInitSuccess ();
	}

	public virtual void OnSDKLogoutSuccess(string strs){
	}

	public void OnSDKInitSuccessAndroid(string strs){
		// In this form part 0 is the token, part 1 is ignored, part 2 is the device id and part 3
		// is cpscid, so at least four parts are required.
		string[] parts = strs.Split (';');
		this.token = parts [0];
		this.deviceuuid = parts [2];
		this.cpscid = parts [3];
		SingletonComponent<ServiceProvide>.GetInstance ().OnSDKInitSuccess ();
	}
}
