// Stand-in for UnityEngine.Application: data and persistent paths (set by the host), platform, quit; the device calls do nothing.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string s_dataPath, s_persistentDataPath;

        /// <summary>Default: &lt;repo root&gt;/Assets, found from the current directory or the program's folder.</summary>
        public static string dataPath => s_dataPath ??= FindDataPath();
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        /// <summary>Default: a folder under the system temp dir.</summary>
        public static string persistentDataPath => s_persistentDataPath ??= MakeDir(Path.Combine(Path.GetTempPath(), "gamesvr-persistent"));
        public static string temporaryCachePath => MakeDir(Path.Combine(Path.GetTempPath(), "gamesvr-cache"));
        /// <summary>The game's build target; the host may change it.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Raised by Quit: the host decides what ending means.</summary>
        public static event Action quitting;
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting?.Invoke();
        }

        /// <summary>Device stand-in: the URL is only logged.</summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

        internal static void SetPaths(string data, string persistent)
        {
            if (data != null) s_dataPath = Path.GetFullPath(data).Replace('\\', '/');
            if (persistent != null) s_persistentDataPath = MakeDir(Path.GetFullPath(persistent));
            PlayerPrefs.Forget();
        }

        static string MakeDir(string dir)
        {
            Directory.CreateDirectory(dir);
            return dir.Replace('\\', '/');
        }

        static string FindDataPath()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string p = Path.Combine(d.FullName, "Assets");
                    if (Directory.Exists(p)) return p.Replace('\\', '/');
                }
            return Path.Combine(Directory.GetCurrentDirectory(), "Assets").Replace('\\', '/');
        }
    }
}
