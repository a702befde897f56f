using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Unpacks a downloaded patch (a zip) into the read-write folder, then tells who listens which
/// patch is done.
/// </summary>
public static class Pack
{
    public static event Action<string> m_decompressZipSuccess;

    public static void Decompress(byte[] data, string url)
    {
        using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
        {
            zip.ExtractToDirectory(UtilityFun.GetReadWriteFolder(), true);
        }
        if (m_decompressZipSuccess != null)
            m_decompressZipSuccess(url);
    }
}
