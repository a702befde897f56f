/*
 * Loads the game's config tables once from a bytes resource and hands the loaded set out through
 * the static GetConfig. The first call builds the instance under a double-checked lock. Initialize
 * reads the bytes through the resource manager. It then passes them, with ConfigError as the error
 * callback, to the config set's own parser. If parsing fails, the shared instance is left null.
 */
using UnityEngine;
using Configs;

public class ConfigManager
{
    static ConfigManager m_instance =null;
    static object locker = new object();
    public Configs.AllConfigs Config { get; private set;}
    
    static ConfigManager GetInstance ()
    {
        if (m_instance == null) {
            lock (locker) {
                if (m_instance == null) {
                    // Published only once loaded, so no other thread sees it half loaded.
                    ConfigManager instance = new ConfigManager();
                    if (instance.Initialize() == false) {
                        Debug.LogError("can not initialize configs!");
                        instance = null;
                    }
                    m_instance = instance;
                }
            }
        }
        return m_instance;
    }

    public static AllConfigs GetConfig()
    {
        return GetInstance().Config;
    }
    
    public void ConfigError(string table, string key)
    {
        Debug.LogError("table:" + table + "key:" + key);
    }

    public bool Initialize()
    {	
	
        // load the /Resource/Bytes/Bytes/AllConfigs.bytes
        Config = new Configs.AllConfigs();
		
        string file = "Bytes/Bytes/AllConfigs.bytes";
        byte[] bytes = Singleton<ResourceManager>.GetInstance().LoadFileByteImmediate(file);

        // A missing file is only logged. The null array is still passed on, and initConfigs
        // decides the result.
        if (bytes == null) {
            Debug.Log("can not load AllConfigs!!!");
        }
        else {
            Debug.Log("AllConfig: " + bytes.Length);
        }

        return Config.initConfigs(bytes, ConfigError);
		
    }
}
