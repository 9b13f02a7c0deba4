using UnityEngine;

/// <summary>
/// CyPush for Android (android.jar) I/F.
/// </summary>
public class AndroidCyPush
{
    private static AndroidJavaObject sCyPushApi;   /// Android CyPush API object.
    
    /// <summary>
    /// CyPush API class.
    /// </summary>
    public static AndroidJavaObject ApiClass
    {
        get
        {
            if (sCyPushApi == null)
            {
                sCyPushApi = new AndroidJavaClass("jp.co.dortedor.sdk.CyPushAPI");
            }
            return sCyPushApi;
        }
    }
}
