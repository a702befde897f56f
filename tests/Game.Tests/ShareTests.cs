using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

// The share of the results screens: the share panel, the short link from the stand-in server, the
// share pictures with the QR code of that link, the channel SDK's share call and its answer.
public class ShareTests
{
	const string Results = "UI_Root/depth1/Jiesuan/default/Node/";
	const string Survival = "UI_Root/depth1/Jiesuan_wuxiamoshi_a/default/Node/";
	const string Panel = "UI_Root/depth1/ShareUI/default";
	const string Buttons = Panel + "/ButtonBg/ButtonGrid/";

	static string Picture => Application.persistentDataPath + "/SharePicture.png";
	static string Small => Application.persistentDataPath + "/SharePictureSmall.png";

	// A share button clicked: the share ends with both pictures written.
	static void Share(string button)
	{
		File.Delete(Picture);
		File.Delete(Small);
		Assert.True(EngineHost.Click(Buttons + button + "/Button"));
		Assert.True(EngineHost.RunUntil(() => File.Exists(Small), 10));
	}

	// The text of the QR code in a PNG as Texture2D.EncodeToPNG writes it (RGBA rows, no filter).
	static string QrText(string file)
	{
		byte[] png = File.ReadAllBytes(file);
		int Int(int at) => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
		int width = Int(16), height = Int(20);
		var idat = new MemoryStream();
		for (int at = 8; at < png.Length; at += 12 + Int(at))
			if (System.Text.Encoding.ASCII.GetString(png, at + 4, 4) == "IDAT")
				idat.Write(png, at + 8, Int(at));
		idat.Position = 0;
		var raw = new MemoryStream();
		new ZLibStream(idat, CompressionMode.Decompress).CopyTo(raw);
		byte[] rgba = new byte[width * height * 4];
		for (int y = 0; y < height; y++)
			Array.Copy(raw.GetBuffer(), y * (width * 4 + 1) + 1, rgba, y * width * 4, width * 4);
		var source = new RGBLuminanceSource(rgba, width, height, RGBLuminanceSource.BitmapFormat.RGBA32);
		return new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source))).Text;
	}

	[Fact]
	public void EachShareButtonWritesThePicturesWhoseQrCodeIsTheStandInsShortLinkForTheConfigsLink()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "Start");
			PacObjInfo hero = SingletonComponent<CharManager>.GetInstance().m_mainRole.GetComponent<PacObjInfo>();
			hero.SetInfo(PacObjInfo.KILLCOUNT, 2);
			hero.SetInfo(PacObjInfo.SCORETOTAL, 37);
			SingletonComponent<GameModeManager>.GetInstance().m_StartTime -= ConfigManager.GetConfig().gamemode(1).time;
			Assert.True(EngineHost.RunUntil(() => EngineHost.Click(Results + "fenxiang"), 10));
			Assert.True(EngineHost.RunUntil(() => GameObject.Find(Panel) != null, 5));
			GameObject panel = GameObject.Find(Panel);

			string log = Lobby.Logged(() =>
			{
				Share("WXFriendButton");
				Share("WXFriendsButton");
				Share("WBButton");
			});
			Assert.Equal(3, Regex.Matches(log, "GET /short_url/shorten.json").Count);
			// The tourist sign-in is the test mode: no SDK call.
			Assert.DoesNotContain("Android call", log);
			Assert.Equal(new[] { "2", "37" }, Singleton<ShareManager>.GetInstance().MList);

			// The config's link with the user id and the hero's name, percent-encoded.
			string link = null;
			ConfigManager.GetConfig().sharelist(s => s.sharetype == 2 && (link = s.sharelink) != null);
			string longUrl = link + Singleton<LuaManager>.GetInstance().GetUInt64Value("PacManUserId") + "&n=%68%65%72%6f";
			using var http = new HttpClient();
			HttpResponseMessage answer = http.Send(new HttpRequestMessage(HttpMethod.Get, ServerSettings.Http + "/short_url/shorten.json?url_long=" + Uri.EscapeDataString(longUrl)));
			string shortUrl = JsonDocument.Parse(answer.Content.ReadAsStream()).RootElement[0].GetProperty("url_short").GetString();
			Assert.Equal(shortUrl, QrText(Picture));
			Assert.Equal(shortUrl, QrText(Small));

			// Copy does nothing; close hides the panel; the next share shows the same panel, whose
			// buttons share once.
			Assert.True(EngineHost.Click(Panel + "/CopyButton"));
			Assert.True(panel.activeSelf);
			Assert.True(EngineHost.Click(Panel + "/CloseButton"));
			Assert.False(panel.activeSelf);
			Assert.True(EngineHost.Click(Results + "fenxiang"));
			Assert.Same(panel, GameObject.Find(Panel));
			log = Lobby.Logged(() => Share("WBButton"));
			Assert.Single(Regex.Matches(log, "GET /short_url/shorten.json"));
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	[Fact]
	public void OutOfTestModeTheSurvivalScreensShareCallsTheSdkWhoseAnswerSetsTheFlagOnceAndCallsLua()
	{
		StandIn.Server server = Lobby.Enter();
		try
		{
			Lobby.Battle("Cross", "StartSurvival");
			GameObject hero = SingletonComponent<CharManager>.GetInstance().m_mainRole;
			hero.GetComponent<DeadComponent>().Damage(hero.GetComponent<PacObjInfo>().GetInfo<int>(PacObjInfo.HP), null);
			Assert.True(EngineHost.RunUntil(() => EngineHost.Click(Survival + "fenxiang"), 10));
			Assert.True(EngineHost.RunUntil(() => GameObject.Find(Panel) != null, 5));
			ServiceProvide sdk = SingletonComponent<ServiceProvide>.GetInstance();
			sdk.baseInfo.m_bTest = false;

			string log = Lobby.Logged(() =>
			{
				Share("WXFriendsButton");
				Share("WBButton");
			});
			Assert.Contains("Android call com.unity3d.player.UnityPlayer.currentActivity.WXShareImage(2, " + Picture + ", " + Small + ")", log);
			Assert.Contains("Android call com.unity3d.player.UnityPlayer.currentActivity.WBShareImage(3, " + Picture + ")", log);

			// The SDK's answer: the flag is set where there is none, kept where there is one, and
			// the Lua callback runs each time.
			LuaManager lua = Singleton<LuaManager>.GetInstance();
			LuaConst.luaDir = Path.Combine(AppContext.BaseDirectory, "lua");
			lua.DoFile("printed");
			LuaConst.luaDir = Application.dataPath + "/LuaFramework/Lua";
			Assert.False(PlayerPrefs.HasKey("ShareGetSkinTip"));
			sdk.ShareSuccessAndroid("");
			Assert.Equal("Success", PlayerPrefs.GetString("ShareGetSkinTip"));
			PlayerPrefs.SetString("ShareGetSkinTip", "Shown");
			sdk.ShareSuccessAndroid("");
			Assert.Equal("Shown", PlayerPrefs.GetString("ShareGetSkinTip"));
			LuaInterface.LuaTable printed = lua.GetLuaTable("printed");
			Assert.Equal(2, printed.Length);
			Assert.Equal("share success", printed[1]);
		}
		finally
		{
			Lobby.Leave(server);
		}
	}

	[Fact]
	public void UrlEncodeWritesEachUtf8ByteAsTwoHexDigits()
	{
		EngineHost.Reset();
		GameModeManager mode = new GameObject("mode").AddComponent<GameModeManager>();
		Assert.Equal("%68%09%e5%90%8d", mode.UrlEncode("h\t名"));
		Assert.Equal("%68%09%e5%90%8d", ServiceProvide.UrlEncode("h\t名"));
	}
}
