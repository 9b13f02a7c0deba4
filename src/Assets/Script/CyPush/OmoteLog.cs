using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

internal class OmoteLog
{
    /// <summary>
    /// Logging
    /// </summary>
    /// <param name="text"></param>
    /// <param name="args"></param>
    public static void Info(string text, params object[] args)
    {
        if (Debug.isDebugBuild)
        {
			Debug.Log(string.Format(text, args));
        }
    }

    /// <summary>
    /// Logging warning
    /// </summary>
    /// <param name="text"></param>
    /// <param name="args"></param>
    public static void Warn(string text, params object[] args)
    {
        if (Debug.isDebugBuild)
        {
			Debug.LogWarning(string.Format(text, args));
        }
    }

    /// <summary>
    /// Logging warning if assertion is false.
    /// </summary>
    /// <param name="assertion"></param>
    /// <param name="text"></param>
    /// <param name="args"></param>
    public static void WarnUnless(bool assertion, string text, params object[] args)
    {
        if (Debug.isDebugBuild && !assertion)
        {
			Debug.LogWarning(string.Format(text, args));
        }
    }

    /// <summary>
    /// Logging Error
    /// </summary>
    /// <param name="text"></param>
    /// <param name="args"></param>
    public static void Error(string text, params object[] args)
    {
        if (Debug.isDebugBuild)
        {
			Debug.LogError(string.Format(text, args));
        }
    }

    /// <summary>
    /// Loging error if assertion is false.
    /// </summary>
    /// <param name="assertion"></param>
    /// <param name="text"></param>
    /// <param name="args"></param>
    public static void ErrorUnless(bool assertion, string text, params object[] args)
    {
        if (Debug.isDebugBuild && !assertion)
        {
			Debug.LogError(string.Format(text, args));
        }
    }
}
