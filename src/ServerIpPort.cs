/// <summary>
/// Connection target for one key. ConnectByIP resolves ip, which may be a host name.
/// </summary>
public class ServerIpPort
{

    public string key; public int port; public string ip;
    public string strDomain;
    
    public ServerIpPort(string strDomain,string _ipa, int _port, string strKey)
    {
        ip = _ipa;
        port = _port;
        key = strKey;
        this.strDomain = strDomain;
    }
}
