/// <summary>
/// Holds one server's key, address, port and domain; the constructor takes the domain first and the
/// key last.
/// </summary>
public class ServerIpPort
{

    public string key; public int port; public string ip;
    public string strDomain;
    
    public ServerIpPort(string strDomain,string strIP, int nPort, string strKey)
    {
        ip = strIP;
        port = nPort;
        key = strKey;
        this.strDomain = strDomain;
    }
}
