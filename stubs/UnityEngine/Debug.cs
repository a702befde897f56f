// Stand-in for UnityEngine.Debug: writes each message to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object s_lock = new object();

        static void Write(string level, object message)
        {
            lock (s_lock)
                Console.WriteLine(level + message);
        }

        public static void Log(object message) { Write("", message); }
        /// <summary>
        /// The context argument is ignored here. In Unity it only links the console entry to that
        /// object, so the printed line is the same.
        /// </summary>
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        public static void LogException(Exception exception, Object context) { Write("Exception: ", exception); }
    }
}
