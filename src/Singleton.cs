using UnityEngine;

/// <summary>
/// One shared instance of a plain class, made on first use.
/// </summary>
public class Singleton<T> where T : class, new()
{
    static T s_instance;
    static readonly object s_locker = new object();

    public static T GetInstance()
    {
        if (s_instance == null)
        {
            lock (s_locker)
            {
                if (s_instance == null)
                    s_instance = new T();
            }
        }
        return s_instance;
    }

    public static T Instance
    {
        get { return GetInstance(); }
    }
}

/// <summary>
/// One shared component, made on first use on an object of its own (named after the type) that
/// survives scene changes.
/// </summary>
public class SingletonComponent<T> : MonoBehaviour where T : MonoBehaviour
{
    static T s_instance;

    public static T GetInstance()
    {
        if (s_instance == null)
        {
            GameObject obj = new GameObject(typeof(T).Name);
            DontDestroyOnLoad(obj);
            s_instance = obj.AddComponent<T>();
        }
        return s_instance;
    }

    public static T Instance
    {
        get { return GetInstance(); }
    }
}
