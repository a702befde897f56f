/*
 * Tests each branch the version check can take: the choice of update for a server version, a hot
 * update unpacked into ReadWrite under a fresh persistent path, a hot update resumed from the
 * files an interrupted run leaves, and the full package download that ends in an install call. The
 * helpers set up a common order: a StandIn.Server serves a folder, then Start begins a new game on
 * a given persistent path and waits for the version state. After that, each test polls for the
 * state or view that the answer leads to. Every test resets the host in finally.
 */
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

// The version check's update branches as Player meets them: the start-up view with ProjectMain on
// its root, against the stand-in servers serving the update folders of stubs/Server.
public class VersionUpdateTests
{
	/// <summary>
	/// Resolves a folder under stubs/Server, which sits beside the Assets folder, to a full path
	/// the server can serve.
	/// </summary>
	static string Served(string folder)
	{
		return Path.GetFullPath(Application.dataPath + "/../stubs/Server/" + folder);
	}

	/// <summary>
	/// Returns a unique path that is not created here, so each start finds an empty persistent
	/// folder unless the test fills it.
	/// </summary>
	static string NewPersistent()
	{
		return Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid());
	}

	static bool InState(EGameState key)
	{
		BaseState state = Singleton<StateManager>.GetInstance().GetCurState();
		return state != null && state.m_iKey == key;
	}

	// A start: the version state, then whatever its answer leads to.
	static void Start(string persistent)
	{
		// A new game comes before the paths and the view, so the version state starts from nothing
		// that a previous start left behind.
		Lobby.NewGame();
		EngineHost.SetPaths(null, persistent);
		EngineHost.LoadView(Application.dataPath + "/Scenes/Start.view").AddComponent<ProjectMain>();
		Assert.True(EngineHost.RunUntil(() => InState(EGameState.eVersionState), 10));
	}

	static StandIn.Server Serve(string files)
	{
		return StandIn.Server.Start(Application.dataPath + "/ServerSettings.json", files);
	}

	/// <summary>
	/// The first row shows that the shipped version is 1.0.0: a changed last number calls for a hot
	/// update, and a changed first number calls for a big update.
	/// </summary>
	[Theory]
	[InlineData("1.0.0", VersionType.NoUpdate)]
	[InlineData("1.0.1", VersionType.HotUpdate)]
	[InlineData("2.0.0", VersionType.BigUpdate)]
	public void ServerVersionAgainstTheShippedOneChoosesTheUpdate(string server, VersionType expected)
	{
		EngineHost.Reset();
		EngineHost.SetPaths(null, NewPersistent());
		UtilityFun.CreatCache();
		try
		{
			VersionComponent vc = new GameObject("Version").AddComponent<VersionComponent>();
			Assert.Equal(expected, vc.VersionUpdate(server, "http://127.0.0.1:1/"));
		}
		finally
		{
			EngineHost.Reset();
		}
	}

	[Fact]
	public void HotUpdateUnpacksThePatchThatTheLobbyViewLoadsAndTheNextStartKeepsIt()
	{
		string persistent = NewPersistent(), readWrite = persistent + "/ReadWrite";
		using StandIn.Server server = Serve(Served("hot-update"));
		try
		{
			Start(persistent);
			Assert.True(EngineHost.RunUntil(() => InState(EGameState.eVersionLoginState) && GameObject.Find("UI_Root/ChannelLoginUI") != null, 20));
			// The hot update rewrites the local Version.txt in ReadWrite to the served version.
			Assert.Equal("1.0.1", File.ReadAllText(readWrite + "/Version.txt"));
			// Once the patch is unpacked, the bundle path resolves to the ReadWrite copy.
			Assert.Equal(readWrite + "/ui_prefab_home_prefab.bundle", UtilityFun.LoadFromFilePath("ui_prefab_home_prefab.bundle"));
			// The lobby's view, loaded as the lobby state loads it.
			Singleton<UIManager>.GetInstance().Init();
			Singleton<UIManager>.GetInstance().LoadUI("UI/prefab/Home.prefab");
			Assert.True(EngineHost.RunUntil(() => GameObject.Find("UI_Root/depth1/Home/default/Title") != null, 10));
			Assert.Equal("Lobby (patched to 1.0.1)", GameObject.Find("UI_Root/depth1/Home/default/Title").GetComponent<UnityEngine.UI.Text>().text);

			// The hot update ends by setting m_bIsDone; a start with nothing new goes on without it.
			Start(persistent);
			Assert.True(EngineHost.RunUntil(() => InState(EGameState.eVersionLoginState), 20));
			Assert.Equal("1.0.1", GameMain.GetInstance().m_vc.m_localVersion);
			Assert.False(GameMain.GetInstance().m_vc.m_bIsDone);
		}
		finally
		{
			EngineHost.Reset();
		}
	}

	// A run stopped during the 1.0.0 -> 1.0.1 patch left its break-point list; the server now
	// announces 1.0.1 (nothing more after the resume) or 1.0.2 (a further patch list).
	[Theory]
	[InlineData("1.0.1")]
	[InlineData("1.0.2")]
	public void BreakPointListResumesThenTheUpdateEnds(string serverVersion)
	{
		// files is the folder the server serves, and persistent is the game's own folder. Both are
		// fresh and unique.
		string files = NewPersistent(), persistent = NewPersistent(), readWrite = persistent + "/ReadWrite";
		// Patches live under from-version/to-version folders, so 1.0.0/1.0.1 holds the resumed
		// patch and 1.0.1/1.0.2 holds the further one.
		string patches = files + "/HotUpdateResFormal/AndroidPatch/";
		Directory.CreateDirectory(patches + "1.0.0/1.0.1");
		Directory.CreateDirectory(patches + "1.0.1/1.0.2");
		File.WriteAllText(files + "/Version.txt", serverVersion);
		File.Copy(Served("hot-update") + "/HotUpdateResFormal/AndroidPatch/1.0.0/1.0.1/patch1.zip", patches + "1.0.0/1.0.1/patch1.zip");
		// The list for the 1.0.1 to 1.0.2 step names a single zip, built next with one entry,
		// Patch2.txt, holding 1.0.2.
		File.WriteAllText(patches + "1.0.1/1.0.2/PatchList.txt", "patch2.zip");
		using (ZipArchive zip = ZipFile.Open(patches + "1.0.1/1.0.2/patch2.zip", ZipArchiveMode.Create))
		using (StreamWriter w = new StreamWriter(zip.CreateEntry("Patch2.txt").Open()))
			w.Write("1.0.2");
		using StandIn.Server server = Serve(files);
		// The server must be running before these files are written, because PatchName.txt holds
		// its HTTP address. Together the three files describe a run that was moving from 1.0.0 to
		// 1.0.1 and stopped while fetching patch1.zip.
		Directory.CreateDirectory(readWrite);
		File.WriteAllText(readWrite + "/Version.txt", "1.0.0");
		File.WriteAllText(readWrite + "/TmpVersion.txt", "1.0.1");
		File.WriteAllText(readWrite + "/PatchName.txt", server.Settings.Http + "/HotUpdateResFormal/AndroidPatch/1.0.0/1.0.1/patch1.zip");
		try
		{
			Start(persistent);
			Assert.True(EngineHost.RunUntil(() => InState(EGameState.eVersionLoginState), 20));
			Assert.Equal(serverVersion, File.ReadAllText(readWrite + "/Version.txt"));
			Assert.True(File.Exists(readWrite + "/ui_prefab_home_prefab.bundle/assets/res/UI/prefab/Home.prefab"));
			// Patch2.txt exists only when the server announced 1.0.2 and the further patch list
			// was applied after the resume.
			Assert.Equal(serverVersion == "1.0.2", File.Exists(readWrite + "/Patch2.txt"));
			// The last list counted only its own patches, not the resumed one again.
			Assert.Equal(1, GameMain.GetInstance().m_vc.m_iMaxCount);
		}
		finally
		{
			EngineHost.Reset();
		}
	}

	/// <summary>
	/// Records the path handed to ForceUpdate instead of acting on it, so the test can read the
	/// file that would be installed.
	/// </summary>
	class InstallCall : PacManMelleVikInfo
	{
		public string file;
		public override void ForceUpdate(string urlAddress) { file = urlAddress; }
	}

	[Fact]
	public void FullPackageDownloadCompletesAPartialFileAndGoesToTheInstall()
	{
		string package = Served("full-update") + "/bean-arena-2.0.0.apk";
		string partial = ApkUpdateComponent.s_path + "/bean-arena-2.0.0.apk";
		Directory.CreateDirectory(ApkUpdateComponent.s_path);
		// Only the first 1000 bytes of the package are left in the download folder, so the
		// download must add the rest to this partial file.
		File.WriteAllBytes(partial, File.ReadAllBytes(package).AsSpan(0, 1000).ToArray());
		using StandIn.Server server = Serve(Served("full-update"));
		try
		{
			Start(NewPersistent());
			// The big update answer adds an ApkUpdateComponent to GameMain. Waiting for it ensures
			// the update view exists before the click.
			Assert.True(EngineHost.RunUntil(() => GameMain.GetInstance().GetComponent<ApkUpdateComponent>() != null, 20));
			InstallCall install = new InstallCall();
			// The install hook is swapped in before the click so the finished download reaches
			// InstallCall.
			SingletonComponent<ServiceProvide>.GetInstance().baseInfo = install;
			Assert.True(EngineHost.Click("UI_Root/lenggengxin/bg/Image/Button (1)"));
			Assert.True(EngineHost.RunUntil(() => install.file != null, 20));
			// A byte-for-byte match with the served package shows that the partial file was
			// completed, not left short.
			Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes(install.file));
		}
		finally
		{
			File.Delete(partial);
			EngineHost.Reset();
		}
	}

	[Fact]
	public void AFullPackageDownloadCutOffByTheServerIsNotHandedToTheInstall()
	{
		string partial = ApkUpdateComponent.s_path + "/bean-arena-2.0.0.apk";
		Directory.CreateDirectory(ApkUpdateComponent.s_path);
		// Any partial file from an earlier run is removed, so the download starts from zero.
		File.Delete(partial);
		// The server is not in a using statement because the test disposes it halfway through.
		StandIn.Server server = Serve(Served("full-update"));
		try
		{
			Start(NewPersistent());
			Assert.True(EngineHost.RunUntil(() => GameMain.GetInstance().GetComponent<ApkUpdateComponent>() != null, 20));
			InstallCall install = new InstallCall();
			SingletonComponent<ServiceProvide>.GetInstance().baseInfo = install;
			// The server is disposed after the update view is up but before the download starts,
			// and then set to null so finally does not dispose it a second time.
			server.Dispose();
			server = null;
			Assert.True(EngineHost.Click("UI_Root/lenggengxin/bg/Image/Button (1)"));
			// Three seconds of frames give the failed download time to end; the install must still
			// not have been called.
			EngineHost.Run(3);
			Assert.Null(install.file);
		}
		finally
		{
			server?.Dispose();
			File.Delete(partial);
			EngineHost.Reset();
		}
	}
}
