// Stand-in for the device (SystemInfo, AndroidJavaClass/AndroidJavaObject): fixed descriptions, Java calls only logged and answered with defaults.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel => "stand-in";
        public static string deviceUniqueIdentifier => Environment.MachineName + "-" + Environment.UserName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static bool supportsImageEffects => true;
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string m_name;
        public AndroidJavaObject(string className, params object[] args) { m_name = className; }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android call " + m_name + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>A Java object field gives another stand-in object; anything else the default.</summary>
        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(m_name + "." + fieldName) : default;

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
