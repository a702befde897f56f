using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Time, path and bundle-path helpers. Bundles are looked for in the read-write folder (where hot
/// updates unpack) first, then in the package's StreamingAssets.
/// </summary>
public static class UtilityFun
{
    /// <summary>
    /// Milliseconds since start-up.
    /// </summary>
    public static int GetTime()
    {
        return (int)(Time.realtimeSinceStartup * 1000);
    }

    public static string GetReadWriteFolder()
    {
        return Application.persistentDataPath + "/ReadWrite";
    }

    public static void CreatCache()
    {
        Directory.CreateDirectory(GetReadWriteFolder());
    }

    /// <summary>
    /// Where the pb files sit in the pb bundle.
    /// </summary>
    public static string GetPbPath()
    {
        return "Pb/";
    }

    /// <summary>
    /// Compares "a.b.c" versions part by part: above 0 when v1 is newer, below 0 when older.
    /// </summary>
    public static int CompareVersion(string v1, string v2)
    {
        string[] p1 = v1.Trim().Split('.');
        string[] p2 = v2.Trim().Split('.');
        for (int i = 0; i < p1.Length || i < p2.Length; i++)
        {
            int a = i < p1.Length ? int.Parse(p1[i]) : 0;
            int b = i < p2.Length ? int.Parse(p2[i]) : 0;
            if (a != b)
                return a - b;
        }
        return 0;
    }

    /// <summary>
    /// Writes the list as one line of '@'-separated entries, the form VersionComponent reads back.
    /// </summary>
    public static void WriteListToFile(List<string> list, string file)
    {
        ValidPath(file);
        File.WriteAllText(file, string.Join("@", list.ToArray()));
    }

    public static void ValidPath(string file)
    {
        string dir = Path.GetDirectoryName(file);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);
    }

    public static string FilePathStand(string path)
    {
        return path.Replace("\\", "/");
    }

    /// <summary>
    /// "UI/prefab/Zhandou.prefab" is in "ui_prefab_zhandou_prefab.bundle".
    /// </summary>
    public static string FilePathToBundlePath(string path)
    {
        return FilePathStand(path).Replace('/', '_').Replace('.', '_').ToLower() + ".bundle";
    }

    public static string BinaryFilePathToBundlePath(string path)
    {
        return FilePathToBundlePath(path);
    }

    public static string GetFirstBundleLoadFromFilePath(string bundle)
    {
        return GetReadWriteFolder() + "/" + bundle;
    }

    public static string GetSecondBundleLoadFromFilePath(string bundle)
    {
        return Application.streamingAssetsPath + "/" + bundle;
    }

    public static string GetFirstBundleLoadPath(string bundle)
    {
        return "file://" + GetFirstBundleLoadFromFilePath(bundle);
    }

    public static string GetSecondBundleLoadPath(string bundle)
    {
        return "file://" + GetSecondBundleLoadFromFilePath(bundle);
    }

    public static string LoadFromFilePath(string bundle)
    {
        string path = GetFirstBundleLoadFromFilePath(bundle);
        if (Directory.Exists(path) || File.Exists(path))
            return path;
        return GetSecondBundleLoadFromFilePath(bundle);
    }

    public static string GetBundleLoadPathWWW(string bundle)
    {
        return "file://" + LoadFromFilePath(bundle);
    }
}
