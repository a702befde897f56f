// Stand-in for the game's login and gate servers (TCP) and its web services (HTTP, WebServices.cs): 127.0.0.1 only, no data kept beyond the run.
// A submitted battle result (1502) earns coins worked out from it: 1 per 10 points of total score and 5 per kill, so a
// round under 10 points without a kill earns none.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using ProtoBuf;
using common;
using gamesvr;
using gatesvr;
using loginsvr;

namespace StandIn
{
	/// <summary>Host and ports of Assets/ServerSettings.json, the file the game reads too.</summary>
	public class Settings
	{
		public string host { get; set; }
		public int loginPort { get; set; }
		public int gatePort { get; set; }
		public int httpPort { get; set; }
		public string Http { get { return "http://" + host + ":" + httpPort; } }
	}

	public sealed class Server : IDisposable
	{
		static readonly int HeaderLen = (int)MessageHeader.GetHeaderLen();
		const int MaxMessageLen = 8192;	// the client's receive buffer (BaseSocket)

		public readonly Settings Settings;
		readonly int m_mapId, m_aiType;
		readonly CancellationTokenSource m_stop = new CancellationTokenSource();
		readonly List<TcpListener> m_listeners = new List<TcpListener>();
		readonly WebServices m_web;
		readonly ConcurrentDictionary<string, ulong> m_userIds = new ConcurrentDictionary<string, ulong>();
		long m_lastUserId = 10000;

		Server(Settings settings, string files, int mapId, int aiType)
		{
			Settings = settings;
			m_mapId = mapId;
			m_aiType = aiType;
			if (!IPAddress.IsLoopback(IPAddress.Parse(settings.host)))
				throw new InvalidOperationException("the stand-in listens on 127.0.0.1 only, not " + settings.host);
			Listen("login", settings.loginPort, OnLogin);
			Listen("gate", settings.gatePort, OnGate);
			m_web = new WebServices(settings, files);
		}

		/// <summary>Starts the login and gate servers and the web services on the settings' ports.</summary>
		public static Server Start(string settingsPath, string files, int mapId = 1001, int aiType = 1)
		{
			Settings settings = JsonSerializer.Deserialize<Settings>(File.ReadAllText(settingsPath));
			return new Server(settings, Path.GetFullPath(files), mapId, aiType);
		}

		public void Dispose()
		{
			m_stop.Cancel();
			foreach (TcpListener l in m_listeners)
				l.Stop();
			m_web.Dispose();
		}

		public static void Log(string who, string text)
		{
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + who + "] " + text);
		}

		// Usage: Server [--settings FILE] [--files DIR] [--map ID] [--ai TYPE]
		public static void Main(string[] args)
		{
			string root = FindRoot(Directory.GetCurrentDirectory()) ?? FindRoot(AppContext.BaseDirectory) ?? ".";
			string settings = Path.Combine(root, "Assets", "ServerSettings.json");
			string files = Path.Combine(root, "stubs", "Server", "files");
			int map = 1001, ai = 1;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--settings": settings = args[i + 1]; break;
					case "--files": files = args[i + 1]; break;
					case "--map": map = int.Parse(args[i + 1]); break;
					case "--ai": ai = int.Parse(args[i + 1]); break;
					default: throw new ArgumentException("unknown option " + args[i]);
				}
			}
			Server server = Start(settings, files, map, ai);
			Log("main", "settings " + Path.GetFullPath(settings) + ", files " + Path.GetFullPath(files) + ", map " + map + ", ai " + ai);
			Log("main", "login tcp " + server.Settings.host + ":" + server.Settings.loginPort + ", gate tcp "
				+ server.Settings.host + ":" + server.Settings.gatePort + ", web " + server.Settings.Http + "/");
			Thread.Sleep(Timeout.Infinite);
		}

		static string FindRoot(string dir)
		{
			for (; dir != null; dir = Path.GetDirectoryName(dir))
				if (File.Exists(Path.Combine(dir, "Assets", "ServerSettings.json")))
					return dir;
			return null;
		}

		delegate object Handler(MessageHeader.Header head, byte[] body, IPEndPoint peer, out string note);

		void Listen(string name, int port, Handler handler)
		{
			TcpListener listener = new TcpListener(IPAddress.Parse(Settings.host), port);
			listener.Start();
			m_listeners.Add(listener);
			Task.Run(async () =>
			{
				while (!m_stop.IsCancellationRequested)
				{
					TcpClient client;
					try { client = await listener.AcceptTcpClientAsync(m_stop.Token); }
					catch (Exception) { return; }
					_ = Serve(name, client, handler);
				}
			});
		}

		// One connection: messages one after another, each read whole however the stream splits it.
		async Task Serve(string name, TcpClient client, Handler handler)
		{
			IPEndPoint peer = (IPEndPoint)client.Client.RemoteEndPoint;
			Log(name, "connected " + peer);
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				byte[] head = new byte[HeaderLen];
				try
				{
					while (true)
					{
						await stream.ReadExactlyAsync(head, m_stop.Token);
						// Host byte order, as Protocol/BaseSocket write and read it through Marshal.
						MessageHeader.Header h = MemoryMarshal.Read<MessageHeader.Header>(head);
						if (h.nHeadBodyTotalLen < HeaderLen || h.nHeadBodyTotalLen > MaxMessageLen)
						{
							Log(name, "bad length " + h + ", closing " + peer);
							break;
						}
						byte[] body = new byte[h.nHeadBodyTotalLen - HeaderLen];
						await stream.ReadExactlyAsync(body, m_stop.Token);
						string note;
						object ack = handler(h, body, peer, out note);
						byte[] answer = Frame(h.nMsgID, h.nUserID, ack);
						Log(name, h.nMsgID + " user " + h.nUserID + " body " + body.Length + "B: " + note + " -> "
							+ h.nMsgID + " " + (ack == null ? "empty" : ack.GetType().Name) + " (" + answer.Length + "B, ret 0)");
						await stream.WriteAsync(answer, m_stop.Token);
					}
				}
				catch (Exception e) when (!(e is EndOfStreamException || e is OperationCanceledException))
				{
					Log(name, e.GetType().Name + ": " + e.Message);
				}
				catch (Exception) { }
			}
			Log(name, "closed " + peer);
		}

		static byte[] Frame(ushort id, ulong userId, object ack)
		{
			MemoryStream ms = new MemoryStream();
			ms.Write(new byte[HeaderLen]);
			if (ack != null)
				Serializer.NonGeneric.Serialize(ms, ack);
			byte[] bytes = ms.ToArray();
			MessageHeader.Header h = new MessageHeader.Header((uint)bytes.Length, id, userId, 0);
			MemoryMarshal.Write(bytes, in h);
			return bytes;
		}

		static T Read<T>(byte[] body)
		{
			return Serializer.Deserialize<T>(new MemoryStream(body));
		}

		object OnLogin(MessageHeader.Header h, byte[] body, IPEndPoint peer, out string note)
		{
			if (h.nMsgID != (ushort)loginsvr_message_cmd.login_player_login_cmd)
			{
				note = "unknown id";
				return null;
			}
			LoginPlayerLoginReq req = Read<LoginPlayerLoginReq>(body);
			ulong userId = m_userIds.GetOrAdd(req.account_id, a => (ulong)Interlocked.Increment(ref m_lastUserId));
			note = "login account " + req.account_id + " token " + req.token + " -> user " + userId;
			return new LoginPlayerLoginAck { account_id = req.account_id, user_id = userId, gate_ip = Settings.host, gate_port = (uint)Settings.gatePort };
		}

		object OnGate(MessageHeader.Header h, byte[] body, IPEndPoint peer, out string note)
		{
			if (h.nMsgID == (ushort)gatesvr_message_cmd.gate_player_register_cmd)
			{
				note = "register from " + peer.Address;
				return new GatePlayerRegisterAck { client_ip = peer.Address.ToString() };
			}
			switch ((gamesvr_message_cmd)h.nMsgID)
			{
				case gamesvr_message_cmd.cli_login_cmd: note = "cli login"; return null;
				case gamesvr_message_cmd.cli_keep_alive_cmd: note = "keep-alive"; return null;
				case gamesvr_message_cmd.cli_statistic_for_client_cmd:
					CliStatisticForClientReq stat = Read<CliStatisticForClientReq>(body);
					note = "client statistic " + stat.stype + " value " + stat.value;
					return null;
				case gamesvr_message_cmd.cli_battle_info_synchr_cmd:
					CliBattleInfoSynchrReq sync = Read<CliBattleInfoSynchrReq>(body);
					note = "battle sync score " + sync.score + " time " + sync.game_tm;
					return null;
				case gamesvr_message_cmd.cli_start_battle_cmd:
					CliStartBattleReq start = Read<CliStartBattleReq>(body);
					note = "start battle mode " + start.mode + " -> map " + m_mapId + " ai " + m_aiType;
					return new CliStartBattleAck { mode = start.mode, map_id = m_mapId, ai_type = m_aiType };
				case gamesvr_message_cmd.cli_submit_battle_result_cmd:
					BattleResultInfo r = Read<CliSubmitBattleResultReq>(body).info ?? new BattleResultInfo();
					int coins = (int)(r.total_score / 10 + 5 * r.kill_count);
					note = "result mode " + r.mode + " finish score " + r.finish_score + " total score " + r.total_score + " rank " + r.rank + " kills " + r.kill_count
						+ " alive " + r.alive_time + " deaths " + r.death_times + " max kill " + r.max_kill + " super god " + r.super_god
						+ " medals " + r.medal1 + r.medal2 + r.medal3 + r.medal4 + r.medal5 + " -> coins " + coins;
					return new CliSubmitBattleResultAck { award_coins = coins };
				default:
					note = "unknown id";
					return null;
			}
		}
	}
}
