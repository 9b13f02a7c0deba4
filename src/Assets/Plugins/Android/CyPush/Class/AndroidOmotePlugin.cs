/*
 * Builds a Java class handle for the Android plugin the first time Class is read, and initializes
 * that class with Unity's current activity before returning it. Later reads get the same cached
 * handle.
 */
using UnityEngine;

/// <summary>
/// Omotenashi Android Plugin.
/// </summary>
internal static class AndroidOmotePlugin
{
    private static AndroidJavaClass sClass;

    /// <summary>
    /// Omotenashi "OmotenashiUnity" AndroidJavaClass.
    /// </summary>
    public static AndroidJavaClass Class
    {
        get
        {
            if (sClass == null)
            {
                Initialize();
            }
            return sClass;
        }
    }

    /// <summary>
    /// Initialize Omotenashi Android Plugin.
    /// </summary>
    private static void Initialize()
    {
        // sClass is assigned before the initialize call, so later reads of Class reuse this handle
        // and skip Initialize even if that call throws.
        sClass = new AndroidJavaClass("jp.dortedor.omotenashi.unity.OmotenashiUnity");
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        sClass.CallStatic("initialize", activity);
    }
}
