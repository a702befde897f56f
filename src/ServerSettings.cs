using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Where the servers are: host and ports from Assets/ServerSettings.json, read once. The stand-in
/// server (stubs/Server) reads the same file.
/// </summary>
[Serializable]
public class ServerSettings
{
	public string host;
	public int loginPort;
	public int httpPort;

	static ServerSettings s_settings;

	public static ServerSettings Get()
	{
		if (s_settings == null)
			s_settings = JsonUtility.FromJson<ServerSettings>(File.ReadAllText(Application.dataPath + "/ServerSettings.json"));
		return s_settings;
	}

	/// <summary>
	/// Scheme, host and port of the web services, e.g. "http://127.0.0.1:11080"; the paths stay the callers'.
	/// </summary>
	public static string Http
	{
		get { return "http://" + Get().host + ":" + Get().httpPort; }
	}
}
