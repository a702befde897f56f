// Stand-in for UnityEngine.WWW and WWWForm: file:// and http:// requests run on a background task and are polled (isDone) from the game's frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Each WWW starts its fetch in the constructor and sets a volatile done flag in a finally
    /// block, so done is reached even on failure; error, bytes and text read as null or empty until
    /// then.
    /// </summary>
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public class WWWForm
    {
        readonly List<(string, string)> m_fields = new List<(string, string)>();
        public void AddField(string fieldName, string value) { m_fields.Add((fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        /// <summary>The fields url-encoded (application/x-www-form-urlencoded).</summary>
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var (k, v) in m_fields)
                    sb.Append(sb.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(k)).Append('=').Append(Uri.EscapeDataString(v ?? ""));
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);

        static readonly HttpClient s_http = new HttpClient();
        volatile bool m_done;
        byte[] m_bytes = new byte[0];
        string m_error, m_bundlePath;
        AssetBundle m_bundle;

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, WWWForm form) : this(url, form.data) { }

        /// <summary>GET, or POST (url-encoded form content type, as Unity sends) when postData is given.</summary>
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            Task.Run(() => Fetch(url, postData));
        }

        public string url { get; }
        public bool isDone => m_done;
        /// <summary>
        /// Only 0 or 1 here; Unity's WWW reports fractional progress while downloading.
        /// </summary>
        public float progress => m_done ? 1f : 0f;
        public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;
        public override bool keepWaiting => !m_done;
        public string error => m_done ? m_error : null;
        public byte[] bytes => m_done ? m_bytes : new byte[0];
        public string text => m_done ? AssetFiles.Utf8(m_bytes) : "";

        /// <summary>For a file URL to a bundle folder: that bundle, loaded on first use.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && m_done && m_bundlePath != null) m_bundle = AssetBundle.LoadFromFile(m_bundlePath);
                return m_bundle;
            }
        }

        /// <summary>
        /// Does nothing here; Unity's Dispose aborts a running request and frees its data.
        /// </summary>
        public void Dispose() { }

        async Task Fetch(string url, byte[] postData)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = Uri.UnescapeDataString(url.Substring(7));
                    if (Directory.Exists(path)) m_bundlePath = path;
                    else if (File.Exists(path)) m_bytes = File.ReadAllBytes(path);
                    else m_error = "Couldn't open file " + path;
                }
                else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    HttpResponseMessage r;
                    if (postData == null) r = await s_http.GetAsync(url);
                    else
                    {
                        var content = new ByteArrayContent(postData);
                        content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                        r = await s_http.PostAsync(url, content);
                    }
                    m_bytes = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                else m_error = "<url> malformed";
            }
            catch (Exception e)
            {
                m_error = e is HttpRequestException ? "Cannot connect to destination host" : e.Message;
            }
            finally { m_done = true; }
        }
    }
}
