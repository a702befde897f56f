// Stand-in for Unity's asset loading: TextAsset, AssetBundle (a folder named like the bundle file), AssetBundleManifest, Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        [NonSerialized] readonly byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public byte[] bytes => m_bytes;
        public string text => AssetFiles.Utf8(m_bytes);
        public override string ToString() => text;
    }

    /// <summary>A bundle is a folder named like the bundle file; its assets are the files inside, named by relative path.</summary>
    public class AssetBundle : Object
    {
        static readonly HashSet<string> s_open = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        [NonSerialized] string m_dir;
        [NonSerialized] readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

        /// <summary>Null if the folder is missing or the bundle is already loaded (as Unity refuses a second copy).</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            string dir = Path.GetFullPath(path);
            if (!Directory.Exists(dir))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            if (!s_open.Add(dir))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            return new AssetBundle { m_dir = dir, m_name = Path.GetFileName(dir) };
        }

        internal static void Reset() { s_open.Clear(); }

        /// <summary>Relative paths of the files inside, lower case, '/' separated.</summary>
        public string[] GetAllAssetNames() => Array.ConvertAll(Files(), f => f.ToLowerInvariant());

        string[] Files()
        {
            string[] files = Directory.GetFiles(m_dir, "*", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++) files[i] = Path.GetRelativePath(m_dir, files[i]).Replace('\\', '/');
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            return files;
        }

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));

        /// <summary>By relative path or by file name (with or without extension), any case; the same object each time.</summary>
        public Object LoadAsset(string name, Type type)
        {
            if (m_destroyed) return null;
            string want = name.Replace('\\', '/').ToLowerInvariant(), file = null;
            foreach (string f in Files())
            {
                string n = f.ToLowerInvariant();
                if (n == want || Path.GetFileName(n) == want || Path.GetFileNameWithoutExtension(n) == want) { file = f; break; }
            }
            if (file == null) return null;
            Type natural = AssetFiles.NaturalType(Path.Combine(m_dir, file));
            string key = file.ToLowerInvariant() + "|" + (type.IsAssignableFrom(natural) ? natural : type).FullName;
            if (m_loaded.TryGetValue(key, out Object o)) return o;
            o = AssetFiles.Load(Path.Combine(m_dir, file), type);
            if (o != null) m_loaded[key] = o;
            return o;
        }

        /// <summary>Frees the bundle; with true the assets loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            s_open.Remove(m_dir);
            if (unloadAllLoadedObjects)
                foreach (Object o in m_loaded.Values) Scene.DestroyNow(o);
            m_loaded.Clear();
            m_destroyed = true;
        }
    }

    /// <summary>Text form, one line per bundle: "name: dep1 dep2".</summary>
    public class AssetBundleManifest : Object
    {
        [NonSerialized] readonly Dictionary<string, string[]> m_deps = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        internal static AssetBundleManifest Parse(string text)
        {
            var m = new AssetBundleManifest();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                int colon = line.IndexOf(':');
                if (line.Length == 0 || line[0] == '#' || colon < 0) continue;
                m.m_deps[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            }
            return m;
        }

        /// <summary>Direct and indirect dependencies, nearest first.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            var all = new List<string>();
            var todo = new Queue<string>();
            todo.Enqueue(assetBundleName);
            while (todo.Count > 0)
                if (m_deps.TryGetValue(todo.Dequeue(), out string[] deps))
                    foreach (string d in deps)
                        if (!all.Contains(d) && !string.Equals(d, assetBundleName, StringComparison.OrdinalIgnoreCase)) { all.Add(d); todo.Enqueue(d); }
            return all.ToArray();
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset => m_asset;
    }

    /// <summary>Files under Application.dataPath/Resources, named without their extension.</summary>
    public static class Resources
    {
        internal static Object Load(string path, Type type)
        {
            string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
            string stem = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.OrdinalIgnoreCase))
                {
                    Object o = AssetFiles.Load(f, type);
                    if (o != null) return o;
                }
            return null;
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest { m_asset = Load(path, typeof(T)) };
        /// <summary>Unity reloads an unloaded asset on its next use: nothing to do here.</summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    /// <summary>A file as an asset: its type from the extension (.prefab a GameObject, images Texture2D or Sprite,
    /// .mat, .shader, audio; anything else a TextAsset); a request for another type gives null.</summary>
    internal static class AssetFiles
    {
        internal static string Utf8(byte[] b) =>
            b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? Encoding.UTF8.GetString(b, 3, b.Length - 3) : Encoding.UTF8.GetString(b);

        internal static Type NaturalType(string file)
        {
            if (Path.GetFileName(file) == "AssetBundleManifest") return typeof(AssetBundleManifest);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".prefab": return typeof(GameObject);
                case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd": case ".bmp":
                    // An image imported as a sprite: a placeholder file whose text is "sprite".
                    return new FileInfo(file).Length < 16 && File.ReadAllText(file).Trim() == "sprite" ? typeof(Sprite) : typeof(Texture2D);
                case ".mat": return typeof(Material);
                case ".shader": return typeof(Shader);
                case ".ogg": case ".mp3": case ".wav": return typeof(AudioClip);
                default: return typeof(TextAsset);
            }
        }

        internal static Object Load(string file, Type type)
        {
            Type natural = NaturalType(file);
            string name = Path.GetFileNameWithoutExtension(file);
            if ((type == typeof(Sprite) && natural == typeof(Texture2D)) || (natural == typeof(Sprite) && type.IsAssignableFrom(natural)))
                return new Sprite { m_name = name };
            if (natural == typeof(Sprite) && type.IsAssignableFrom(typeof(Texture2D))) natural = typeof(Texture2D);
            if (typeof(Component).IsAssignableFrom(type) && natural == typeof(GameObject))
                return ((GameObject)Load(file, typeof(GameObject))).GetComponent(type);
            if (!type.IsAssignableFrom(natural)) return null;
            Object o;
            if (natural == typeof(GameObject)) return GameObjectText.Parse(File.ReadAllText(file), file, false);
            if (natural == typeof(TextAsset)) o = new TextAsset(File.ReadAllBytes(file));
            else if (natural == typeof(AssetBundleManifest)) o = AssetBundleManifest.Parse(File.ReadAllText(file));
            else o = (Object)Activator.CreateInstance(natural, true);
            o.m_name = name;
            return o;
        }
    }
}
