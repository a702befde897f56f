/*
 * Implements the iOS side of the BaseInfo channel SDK contract by forwarding calls to native
 * functions linked into the app through DllImport("__Internal"). The constructor fills in the
 * channel settings and server URLs. Login, logout, the floating image and image or web-page
 * sharing go straight to native code, while force update, account switch, charging and generic API
 * calls do nothing.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class PacManMelleVikIOSInfo : BaseInfo
{
	[DllImport("__Internal")]
	private static extern void LoginIOS();
	[DllImport("__Internal")]
	private static extern void LogoutIOS();
	
	//微信分享接口
	[DllImport("__Internal")]
	private static extern void weixinSendImage (int channel, string bigImagePath, string smallImagePath);
	[DllImport("__Internal")]
	private static extern void weixinSendUrl(int wxType, string Url, string Title, string Description, string iconAddress);
	
	//隐藏悬浮图片
	[DllImport("__Internal")]
	private static extern void HideMelleVikImg ();
	[DllImport("__Internal")]
	private static extern void ShowMelleVikImg ();


    /// <summary>
    /// Both server URLs are built from ServerSettings.Http, so they follow whichever host that
    /// setting holds when this object is constructed.
    /// </summary>
    public PacManMelleVikIOSInfo()
	{
		m_bTest = false;
		m_MultiChannel = false;
		appid = "YOUR_APP_ID";
		appSecret = "YOUR_APP_SECRET";
		channel = 100000;
		url = ServerSettings.Http + "/pacman/versionserver/version.php";
		phpVersion = ServerSettings.Http + "/pacman/loginserver/login.php";
		type = 1;
	}
	
	public override void ForceUpdate(string urlAddress)
	{
	}
	
	public override void InitChannelSDK()
	{
		DebugComponent.s_LogText += "InitChannelSDK";
		// The debug log line is appended before the native login call starts.
		LoginIOS();
	}
	
	public override void LogoutChannelSDK()
	{
		LogoutIOS();
	}
	
	public override void SwitchAccount()
	{
	}
	
	public override void Charge(params object[] args)
	{
	}
	
	public override void ShowSuspensionFrame()
	{
		//显示悬浮图片
		ShowMelleVikImg();
	}
	
	public override void HideSuspensionFrame()
	{
		//隐藏悬浮图片
		HideMelleVikImg();
	}
	
	public override void SDKShareText(int wxType, string textContent)
	{
		ShowMelleVikImg();
	}
	
	public override void SDKShareImage(int wxType, string imageAddress, string smallImageAddress)
	{
		weixinSendImage (wxType, imageAddress, smallImageAddress);
	}

	public override void SDKShareWebpage(int wxType, string Url, string Title, string Description, string iconAddress)
	{
		// The native call always receives the bundled icon.png under Application.dataPath +
		// "/Raw/", not the iconAddress argument.
		string icon = Application.dataPath + "/Raw/" + "icon.png";
		
		weixinSendUrl(wxType, Url, Title, Description, icon);
	}

    public override void CallSDKApi(string apiName, params object[] args)
    {
    }
}
