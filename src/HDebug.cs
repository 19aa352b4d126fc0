using UnityEngine;

/// <summary>
/// 日志封装，统一走 Debug
/// </summary>
public static class HDebug
{
    public static void Log(string msg)
    {
        Debug.Log(msg);
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }

    /// <summary>
    /// bShowBox: also meant for an on-screen box; here it only logs.
    /// </summary>
    public static void LogError(string msg, bool bShowBox)
    {
        Debug.LogError(msg);
    }

    public static void Assert(bool condition, string msg)
    {
        if (!condition)
        {
            Debug.LogError("Assert failed: " + msg);
        }
    }

    public static void Assert(bool condition, string msg, bool bShowBox)
    {
        Assert(condition, msg);
    }
}
