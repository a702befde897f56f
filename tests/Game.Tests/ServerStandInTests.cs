using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using Xunit;

// The stand-in servers answer the game's own SocketMgr/Protocol/MsgMgr: login, gate register,
// heartbeat, start battle, result submit.
public class ServerStandInTests
{
	// Ids that an earlier test's Lua (pbsMsg) claimed would go to Lua instead of the C# handlers here.
	class NoLuaIds : PbManager
	{
		public static void Clear() { s_setLuaPb.Clear(); }
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	readonly Dictionary<int, MsgCS> m_got = new Dictionary<int, MsgCS>();

	MsgCS Await(int id)
	{
		for (int i = 0; i < 500 && !m_got.ContainsKey(id); i++)
		{
			Thread.Sleep(10);
			Singleton<MsgMgr>.GetInstance().Update();
		}
		Assert.True(m_got.ContainsKey(id), "no answer to " + id);
		Assert.Equal(0u, m_got[id].m_errCode);
		return m_got[id];
	}

	void Connect(string key, string ip, int port)
	{
		bool connected = false;
		Singleton<ServerMgr>.GetInstance().RemoveServerInfo(key);
		Singleton<ServerMgr>.GetInstance().AddServerInfo(key, "", ip, port);
		Singleton<SocketMgr>.GetInstance().OnConnect.AddListener(s => connected |= s.key == key);
		Singleton<SocketMgr>.GetInstance().ConnectSocketImm(Singleton<ServerMgr>.GetInstance().GetServerInfo(key));
		for (int i = 0; i < 500 && !connected; i++)
			Thread.Sleep(10);
		Assert.True(connected, key);
	}

	[Fact]
	public void LoginGateHeartbeatBattleThroughTheGameSockets()
	{
		int login = FreePort(), gate = FreePort(), http = FreePort();
		string settings = Path.Combine(Path.GetTempPath(), "ServerSettings-" + Guid.NewGuid() + ".json");
		File.WriteAllText(settings, "{\"host\":\"127.0.0.1\",\"loginPort\":" + login + ",\"gatePort\":" + gate + ",\"httpPort\":" + http + "}");
		using StandIn.Server server = StandIn.Server.Start(settings, Path.GetTempPath());
		// No request left queued by an earlier test.
		Lobby.NewGame();
		NoLuaIds.Clear();
		SocketMgr sockets = Singleton<SocketMgr>.GetInstance();
		sockets.Init();
		foreach (int id in new[] { 40001, 50001, 1004, 1501, 1502 })
			Singleton<MsgMgr>.GetInstance().RegMsgCall(id, (cmd, err, buf) => m_got[cmd] = new MsgCS(cmd, err, buf == null ? null : buf.ToArray()));

		Connect("LoginServer", "127.0.0.1", login);
		sockets.Request("LoginServer", new loginsvr.LoginPlayerLoginReq { account_id = "866491353", token = "t" }, 40001, 0);
		loginsvr.LoginPlayerLoginAck ack = Serializer.Deserialize<loginsvr.LoginPlayerLoginAck>(Await(40001).m_Stream);
		Assert.Equal("866491353", ack.account_id);
		Assert.NotEqual(0ul, ack.user_id);

		Connect("GateServer", ack.gate_ip, (int)ack.gate_port);
		// Closing a connection, as the Lua closes the login server's after its answer, leaves the others open.
		for (int i = 0; i < 50; i++)
		{
			Connect("LoginServer", "127.0.0.1", login);
			Thread.Sleep(20);
			sockets.DisconnectSocket(Singleton<ServerMgr>.GetInstance().GetServerInfo("LoginServer"));
		}
		Thread.Sleep(100);
		sockets.Request("GateServer", null, 0, 50001, ack.user_id);
		Assert.Equal("127.0.0.1", Serializer.Deserialize<gatesvr.GatePlayerRegisterAck>(Await(50001).m_Stream).client_ip);
		sockets.Request("GateServer", new common.NullReq(), 1004, ack.user_id);
		Assert.Null(Await(1004).m_Stream);
		sockets.Request("GateServer", new gamesvr.CliStartBattleReq { mode = common.BATTLE_MODE_TYPE.BT_UNLIMIT_MODE }, 1501, ack.user_id);
		gamesvr.CliStartBattleAck start = Serializer.Deserialize<gamesvr.CliStartBattleAck>(Await(1501).m_Stream);
		Assert.Equal(common.BATTLE_MODE_TYPE.BT_UNLIMIT_MODE, start.mode);
		Assert.Equal(1001, start.map_id);
		Assert.Equal(1, start.ai_type);
		gamesvr.CliSubmitBattleResultReq result = new gamesvr.CliSubmitBattleResultReq { info = new common.BattleResultInfo { total_score = 200, kill_count = 3 } };
		sockets.Request("GateServer", result, 1502, ack.user_id);
		Await(1502);

		// A request made while the gate is gone waits for the resend, whatever is sent after the reconnect.
		sockets.DisconnectSocket(Singleton<ServerMgr>.GetInstance().GetServerInfo("GateServer"));
		m_got.Clear();
		sockets.Request("GateServer", new gamesvr.CliStartBattleReq(), 1501, ack.user_id);
		Connect("GateServer", ack.gate_ip, (int)ack.gate_port);
		sockets.Request("GateServer", result, 1502, ack.user_id);
		Await(1502);
		Assert.False(m_got.ContainsKey(1501));
		sockets.DoReSend();
		Await(1501);

		// A socket connected again after a close, with a receive still pending, reads the new connection.
		var again = new GameSocket();
		Assert.True(again.ConnectByIP("GateServer", ack.gate_ip, (int)ack.gate_port));
		Thread.Sleep(100);
		again.Close();
		Assert.True(again.ConnectByIP("GateServer", ack.gate_ip, (int)ack.gate_port));
		m_got.Clear();
		sockets.Request("GateServer", new common.NullReq(), 1004, ack.user_id);
		Await(1004);

		// A connect that is refused leaves no socket behind.
		var refused = new GameSocket();
		Assert.False(refused.ConnectByIP("LoginServer", "127.0.0.1", FreePort()));
		Assert.False(refused.IsConnect());
		sockets.DisconnectAll();
	}
}
