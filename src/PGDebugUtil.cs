/*
 * Sends logging to Unity's Debug class. The Log overloads print only while the static isDebug flag
 * is true, which starts false, and LogError always prints.
 */
using UnityEngine;
using System;

/// <summary>
/// 调试工具类
/// </summary>
public class PGDebugUtil
{
    #region 调试日志

    private static bool isDebug = false;

    public static void Log(object message)
    {
        if (PGDebugUtil.isDebug)
        {
            Debug.Log(message);
        }
    }

    public static void Log(object message, UnityEngine.Object context)
    {
        if (PGDebugUtil.isDebug)
        {
            Debug.Log(message, context);
        }
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    #endregion 调试日志
}
