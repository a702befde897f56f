// Stand-in for the game's web services: version server, login script, tourist sign-in, data post, short links and file downloads, on one HttpListener at 127.0.0.1.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace StandIn
{
	sealed class WebServices : IDisposable
	{
		readonly Settings m_settings;
		readonly string m_files;
		readonly HttpListener m_listener = new HttpListener();
		readonly ConcurrentDictionary<string, string> m_links = new ConcurrentDictionary<string, string>();

		public WebServices(Settings settings, string files)
		{
			m_settings = settings;
			m_files = files;
			m_listener.Prefixes.Add(settings.Http + "/");
			m_listener.Start();
			Task.Run(async () =>
			{
				while (m_listener.IsListening)
				{
					HttpListenerContext ctx;
					try { ctx = await m_listener.GetContextAsync(); }
					catch (Exception) { return; }
					_ = Task.Run(() => Handle(ctx));
				}
			});
		}

		public void Dispose()
		{
			m_listener.Close();
		}

		void Handle(HttpListenerContext ctx)
		{
			HttpListenerRequest req = ctx.Request;
			string path = req.Url.AbsolutePath;
			string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
			int status = 200;
			string answer;
			try
			{
				switch (path)
				{
					case "/pacman/versionserver/version.php": answer = Version(body); break;
					case "/pacman/loginserver/login.php": answer = Login(body); break;
					case "/OAuth1/User/TouristRegist": answer = Tourist(HttpUtility.ParseQueryString(body)); break;
					case "/OAuth1/Game/PostData": answer = PostData(HttpUtility.ParseQueryString(body)); break;
					case "/short_url/shorten.json":
						NameValueCollection args = HttpUtility.ParseQueryString(body);
						args.Add(req.QueryString);
						answer = Shorten(args);
						break;
					default:
						ServeFile(ctx, path);
						return;
				}
			}
			catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is KeyNotFoundException || e is ArgumentException)
			{
				status = 400;
				answer = JsonSerializer.Serialize(new { error = e.Message });
			}
			Server.Log("http", req.HttpMethod + " " + req.Url.PathAndQuery + " " + Short(body) + " -> " + status + " " + answer);
			byte[] bytes = Encoding.UTF8.GetBytes(answer);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "application/json";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes);
			ctx.Response.Close();
		}

		static string Short(string s)
		{
			return s.Length > 300 ? s.Substring(0, 300) + "..." : s;
		}

		static byte[] Md5(string s)
		{
			return MD5.HashData(Encoding.UTF8.GetBytes(s));
		}

		static string Hex(string s)
		{
			return Convert.ToHexStringLower(Md5(s));
		}

		static string Number(string s)
		{
			return BitConverter.ToUInt32(Md5(s), 0).ToString();
		}

		// BaseVersionManager.ConnectVersion posts {channel,type,sign}; the answer is VersionJsonGet. The
		// version is the first line of Version.txt in the files folder ("" when none: no update), the
		// package the *.apk there, the login server the one of the settings.
		string Version(string body)
		{
			using JsonDocument doc = JsonDocument.Parse(body);
			doc.RootElement.GetProperty("channel").GetInt32();
			string versionFile = Path.Combine(m_files, "Version.txt");
			string version = File.Exists(versionFile) ? File.ReadLines(versionFile).FirstOrDefault()?.Trim() ?? "" : "";
			string package = Directory.Exists(m_files) ? Directory.GetFiles(m_files, "*.apk").Order().FirstOrDefault() : null;
			string packageUrl = package == null ? "" : m_settings.Http + "/" + Uri.EscapeDataString(Path.GetFileName(package));
			return JsonSerializer.Serialize(new
			{
				state = 0,
				auto_download_url = packageUrl,
				download_url = packageUrl,
				update_url = m_settings.Http + "/",
				version,
				servers = new[] { new { ip = m_settings.host, port = m_settings.loginPort } }
			});
		}

		// ServiceProvide.RegistSDK posts a form; the answer is ChannelJsonGet. The user id comes from the
		// device, the token from the user id.
		static string Tourist(NameValueCollection form)
		{
			string userid = Number("tourist:" + form["deviceuuid"]);
			return JsonSerializer.Serialize(new { data = new { token = Hex("tourist:" + userid), userid } });
		}

		// ServiceProvide.WaitVerification posts SendServerJsonPost, percent-encoded (its retries post it
		// plain); the answer is ServerJsonGet. The account follows the channel and its token.
		static string Login(string body)
		{
			string json = body.StartsWith("%") ? Uri.UnescapeDataString(body) : body;
			using JsonDocument doc = JsonDocument.Parse(json);
			string token = doc.RootElement.GetProperty("data").GetProperty("token").GetString();
			string account = Number(doc.RootElement.GetProperty("channel").GetInt32() + ":" + token);
			return JsonSerializer.Serialize(new { token = Hex("session:" + account), account_id = account });
		}

		// ServiceProvide.PostData (through HTTPRequester): a statistic, acknowledged with its key.
		static string PostData(NameValueCollection form)
		{
			return JsonSerializer.Serialize(new { code = 0, dkey = form["dkey"], dvalue = form["dvalue"] });
		}

		// The short-link service of ShareManager.Url: url_long -> [{url_short,url_long,type}]; the short
		// link redirects to the long one while the stand-in runs.
		string Shorten(NameValueCollection args)
		{
			string longUrl = args["url_long"];
			if (string.IsNullOrEmpty(longUrl))
				throw new ArgumentException("url_long missing");
			string code = Hex(longUrl).Substring(0, 8);
			m_links[code] = longUrl;
			return JsonSerializer.Serialize(new[] { new { url_short = m_settings.Http + "/s/" + code, url_long = longUrl, type = 0 } });
		}

		// Patch lists, patches and the package from the files folder; a Range "bytes=N-" or "bytes=N-M"
		// resumes (ApkDownLoad), HEAD gives the length (VersionComponent).
		void ServeFile(HttpListenerContext ctx, string path)
		{
			HttpListenerResponse res = ctx.Response;
			string link;
			string file = Path.GetFullPath(Path.Combine(m_files, Uri.UnescapeDataString(path).TrimStart('/')));
			if (path.StartsWith("/s/") && m_links.TryGetValue(path.Substring(3), out link))
			{
				res.Redirect(link);
				res.Close();
				Server.Log("http", "GET " + path + " -> 302 " + link);
				return;
			}
			if (!file.StartsWith(m_files + Path.DirectorySeparatorChar) || !File.Exists(file))
			{
				res.StatusCode = 404;
				res.Close();
				Server.Log("http", ctx.Request.HttpMethod + " " + path + " -> 404");
				return;
			}
			long length = new FileInfo(file).Length, from = 0, to = length - 1;
			string range = ctx.Request.Headers["Range"];
			string[] parts = range != null && range.StartsWith("bytes=") ? range.Substring(6).Split('-') : null;
			if (parts != null && parts.Length == 2 && long.TryParse(parts[0], out from))
			{
				if (parts[1].Length > 0)
					to = Math.Min(long.Parse(parts[1]), length - 1);
				if (from > to)
				{
					res.StatusCode = 416;
					res.AddHeader("Content-Range", "bytes */" + length);
					res.Close();
					Server.Log("http", "GET " + path + " " + range + " -> 416");
					return;
				}
				res.StatusCode = 206;
				res.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + length);
			}
			else
				from = 0;
			res.ContentLength64 = to - from + 1;
			if (ctx.Request.HttpMethod != "HEAD")
			{
				using FileStream fs = File.OpenRead(file);
				fs.Seek(from, SeekOrigin.Begin);
				byte[] buf = new byte[32768];
				for (long left = to - from + 1; left > 0;)
				{
					int n = fs.Read(buf, 0, (int)Math.Min(buf.Length, left));
					res.OutputStream.Write(buf, 0, n);
					left -= n;
				}
			}
			res.Close();
			Server.Log("http", ctx.Request.HttpMethod + " " + path + " " + range + " -> " + res.StatusCode + " " + (to - from + 1) + "B");
		}
	}
}
