/*
 * Registry of server entries by key, which connecting and sending look up first. Adding a key that
 * is already present is ignored, so the first entry stays until RemoveServerInfo drops it. Looking
 * up or removing an unknown key gives null or does nothing.
 */
using System.Collections.Generic;

public class ServerMgr : Singleton<ServerMgr>
{

    Dictionary<string, ServerIpPort> m_serverDic = new Dictionary<string, ServerIpPort>();

    public ServerIpPort GetServerInfo(string strKey)
    {
        if (m_serverDic.ContainsKey(strKey))
            return m_serverDic[strKey];
        return null;
    }

    public void AddServerInfo(ServerIpPort info)
    {
        if (m_serverDic.ContainsKey(info.key))
            return;
        m_serverDic.Add(info.key, info);
    }

    public void AddServerInfo(string strKey, string strDomain, string strIP, int nPort)
    {
        ServerIpPort info = new ServerIpPort(strDomain, strIP, nPort, strKey);
        AddServerInfo(info);
    }

    public void RemoveServerInfo(string strKey)
    {
        if (m_serverDic.ContainsKey(strKey))
        {
            m_serverDic.Remove(strKey);
        }
    }

}
