/*
 * Forwards log calls to UnityEngine.Debug behind two gates. At compile time, each [Conditional]
 * method is dropped from any caller built without the matching symbol. At run time, the shared
 * CurLogLevel bitmask must contain the method's level bit.
 */
using System;
using System.Diagnostics;
using Debug=UnityEngine.Debug;

/// <summary>
/// A static class for logging that can be suppressed
/// </summary>
public class CLogger
{
    /// <summary>
    /// Defaults to 0x07, all levels on; for example, setting 0x05 silences only warnings.
    /// </summary>
    public static uint CurLogLevel = (uint)(LOG_LEVEL.LOG_LEVEL_DEBUG | LOG_LEVEL.LOG_LEVEL_WARNING | LOG_LEVEL.LOG_LEVEL_ERROR);

    /// <summary>
    /// Each value is a separate bit, so levels combine with bitwise OR.
    /// </summary>
    public enum LOG_LEVEL
    {
        LOG_LEVEL_DEBUG = 0x01,
        LOG_LEVEL_WARNING = 0x02,
        LOG_LEVEL_ERROR = 0x04,
    };

    /// <summary>
    /// Without LOG_LEVEL_DEBUG at the call site, the call, including its argument evaluation, is
    /// removed.
    /// </summary>
    [Conditional("LOG_LEVEL_DEBUG")]
    public static void Log(System.Object message)
    {
        // With CurLogLevel 0x06, 0x06 & 0x01 is 0, so nothing prints.
        if ((CurLogLevel & (uint)LOG_LEVEL.LOG_LEVEL_DEBUG) != 0)
            Debug.Log(message);
    }

    [Conditional("LOG_LEVEL_WARNING")]
    public static void LogWarning(System.Object message)
    {
        if ((CurLogLevel & (uint)LOG_LEVEL.LOG_LEVEL_WARNING) != 0)
            Debug.LogWarning(message);
    }

    [Conditional("LOG_LEVEL_ERROR")]
    public static void LogError(System.Object message)
    {
        if ((CurLogLevel & (uint)LOG_LEVEL.LOG_LEVEL_ERROR) != 0)
            Debug.LogError(message);
    }
    /// <summary>
    /// Uses the same symbol and error bit as LogError.
    /// </summary>
    [Conditional("LOG_LEVEL_ERROR")]
    public static void LogException(System.Exception err)
    {
        if ((CurLogLevel & (uint)LOG_LEVEL.LOG_LEVEL_ERROR) != 0)
            Debug.LogException(err);
    }
    /// <summary>
    /// The context overloads apply the same gates as the versions without context.
    /// </summary>
    [Conditional("LOG_LEVEL_DEBUG")]
    public static void Log(System.Object message, UnityEngine.Object context)
    {
        if ((CurLogLevel & (uint)LOG_LEVEL.LOG_LEVEL_DEBUG) != 0)
            Debug.Log(message, context);
    }

    [Conditional("LOG_LEVEL_WARNING")]
    public static void LogWarning(System.Object message, UnityEngine.Object context)
    {
        if ((CurLogLevel & (uint)LOG_LEVEL.LOG_LEVEL_WARNING) != 0)
            Debug.LogWarning(message, context);
    }

    [Conditional("LOG_LEVEL_ERROR")]
    public static void LogError(System.Object message, UnityEngine.Object context)
    {
        if ((CurLogLevel & (uint)LOG_LEVEL.LOG_LEVEL_ERROR) != 0)
            Debug.LogError(message, context);
    }
    [Conditional("LOG_LEVEL_ERROR")]
    public static void LogException(System.Exception err, UnityEngine.Object context)
    {
        if ((CurLogLevel & (uint)LOG_LEVEL.LOG_LEVEL_ERROR) != 0)
            Debug.LogException(err, context);
    }

    /// <summary>
    /// The name ResourceManager and VersionComponent log under; it writes through CLogger.
    /// </summary>
    public static class Debugger
    {
        public static void LogError(string message, object arg)
        {
            // A null arg adds nothing to message. This call exists only if LOG_LEVEL_ERROR is
            // defined where this file compiles.
            CLogger.LogError(message + arg);
        }
    }
}
