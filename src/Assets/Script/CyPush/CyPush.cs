using UnityEngine;

// Android CyPush I/F
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// CyPush: CyPush interface for Unity.
/// </summary>
public class CyPush : MonoBehaviour
{
    /// <summary>
    /// PushNotification Launch event.
    /// </summary>
    /// <param name="sender">This object.</param>
    /// <param name="e">Launch payload.</param>
    public delegate void OnLaunchFromPushNotificationEventHandler
        (object sender, LaunchFromPushNotificationEventArgs e);
    /// <summary>
    /// PushNotification Launch event handler.
    /// </summary>
    public event OnLaunchFromPushNotificationEventHandler OnLaunchFromPushNotification;
    /// <summary>
    /// LocalNotification Launch event.
    /// </summary>
    /// <param name="sender">This object.</param>
    /// <param name="e">Launch payload.</param>
    public delegate void OnLaunchFromLocalNotificationEventHandler
        (object sender, LaunchFromLocalNotificationEventArgs e);
    /// <summary>
    /// LocalNotification Launch event.
    /// </summary>
    public event OnLaunchFromLocalNotificationEventHandler OnLaunchFromLocalNotification;

    /// <summary>
    /// PushNotification Launch event payload class.
    /// </summary>
    [XmlRoot("cypush")]
    public class LaunchFromPushNotificationEventArgs : EventArgs
    {
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }

        [XmlElement("extra")]
        public string Extra { get; set; }
    }

    /// <summary>
    /// LocalNotification Launch event payload class.
    /// </summary>
    [XmlRoot("cypush")]
    public class LaunchFromLocalNotificationEventArgs : EventArgs
    {
        [XmlElement("scheduleId")]
        public string ScheduleId { get; set; }

        [XmlElement("label")]
        public string Label { get; set; }

        [XmlElement("scheduled")]
        public DateTime Scheduled { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }
    }

    private static CyPush sInstance;
    private AndroidJavaObject mCyPushBridge = null;
    /// <summary>
    /// Country code.
    /// </summary>
    public string country;

    // --------------------
    // MonoBehaviour
    // --------------------

    /// <summary>
    /// Unity Monobehaviour Start.
    /// </summary>
    void Start()
    {
        if (string.IsNullOrEmpty(country))
        {
            OmoteLog.Error("Country code is not set.");
        }
        else if ((sInstance != null) && (sInstance != this))
        {
            OmoteLog.Error("There exist more than one instances of CyPush.");
        }
        else if (sInstance == null)
        {
            sInstance = this;

            AndroidJavaClass jc = AndroidOmotePlugin.Class;
            if (jc == null) return;

            if (mCyPushBridge == null) {
                mCyPushBridge = new AndroidJavaObject("jp.co.dortedor.sdk.bridge.CyPushBridgeUnityPlugin");
                mCyPushBridge.Call("init", country);
            }
        }
    }

    void OnApplicationPause(bool pause)
    {
        if( !pause ) {
            if( mCyPushBridge != null ) {
                mCyPushBridge.Call( "focus" );
            }
        }
    }
    
    /// <summary>
    /// Schedule LocalNotification.
    /// </summary>
    /// <param name="text">LocalNotification message.</param>
    /// <param name="date">Notification date.</param>
    /// <param name="label">Schedule ID.</param>
    public void ScheduleLocalNotification(string text, DateTime date, string label, int notificationId)
    {
        DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        long schedule = (long)(date.ToUniversalTime() - start).TotalSeconds;

        if (mCyPushBridge != null)
        {
            mCyPushBridge.Call("scheduleLocalNotification", text, schedule, label, notificationId);
        }
    }

    /// <summary>
    /// Cancel LocalNotification scheduled.
    /// </summary>
    /// <param name="label">Schedule ID set at schedule.</param>
    public void CancelLocalNotification(string label)
    {
        if (mCyPushBridge != null)
        {
            mCyPushBridge.Call("cancelLocalNotification", label);
        }
    }

    /// <summary>
    /// Cancel all LocalNotification scheduled.
    /// </summary>
    public void CancelAllLocalNotification()
    {
        if (mCyPushBridge != null)
        {
            mCyPushBridge.Call("cancelAllLocalNotification");
        }
    }

    /// <summary>
    /// Unity Monobehaviour Update.
    /// </summary>
    void Update()
    {
        
    }

    /// <summary>
    /// Enable / Disable Push Notification.
    /// </summary>
    /// <param name="enabled">Enable / Disable.</param>
    public static void SetNotificationsEnabled(bool enabled)
    {
        AndroidCyPush.ApiClass.CallStatic("setNotificationsEnabled", enabled);
    }

    /// <summary>
    /// Check if Push Notification is enabled.
    /// </summary>
    /// <returns>Enable /Diable</returns>
    public static bool IsNotificationsEnabled()
    {
        return AndroidCyPush.ApiClass.CallStatic<bool>("isNotificationsEnabled");
    }

    /// <summary>
    /// Set Push Permission in sequence.
    /// </summary>
    /// <param name="enabled">Enable / Disable.</param>
    public static void SetEnableNotificationDialog(bool enabled)
    {
        AndroidCyPush.ApiClass.CallStatic("setEnableNotificationDialog", enabled);
    }

    /// <summary>
    /// Check if Push Permission in sequence is enabled.
    /// </summary>
    /// <returns>Enable /Diable</returns>
    public static bool IsEnableNotificationDialog()
    {
        return AndroidCyPush.ApiClass.CallStatic<bool>("isEnableNotificationDialog");
    }

    // --------------------
    // CyPush Native Plugin Callbacks
    // --------------------

    /// <summary>
    /// OnLaunchFromPushNotification Callback.
    /// </summary>
    /// <param name="xml">Serialized Event Parameters.</param>
    void CallbackOnLaunchFromPushNotification(string xml)
    {
        OmoteLog.Info("CallbackOnLaunchFromPushNotification.");
        if (xml == null)
            return;
        
        OmoteLog.Info("ReceivedData: {0}", xml);
        XmlSerializer serializer = new XmlSerializer(typeof(LaunchFromPushNotificationEventArgs));
        using (MemoryStream stream = new MemoryStream(UTF8Encoding.UTF8.GetBytes(xml)))
        {
            XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { XmlResolver = null });
            LaunchFromPushNotificationEventArgs response = serializer.Deserialize(reader) as LaunchFromPushNotificationEventArgs;
            if (response == null)
                return;
            
            OmoteLog.Info("Launch From PushNotification: (ID={0}, Label={1}, Extra={2}", response.Id, response.Message, response.Extra);
            if (OnLaunchFromPushNotification != null) {
                OnLaunchFromPushNotification(this, response);
            }
        };
    }

    /// <summary>
    /// CallbackOnLaunchFromLocalNotification Callback.
    /// </summary>
    /// <param name="xml">Serialized Event Parameters.</param>
    void CallbackOnLaunchFromLocalNotification(string xml)
    {
        OmoteLog.Info("CallbackOnLaunchFromLocalNotification.");
        if (xml == null)
            return;

        OmoteLog.Info("ReceivedData: {0}", xml);
        XmlSerializer serializer = new XmlSerializer(typeof(LaunchFromLocalNotificationEventArgs));
        using (MemoryStream stream = new MemoryStream(UTF8Encoding.UTF8.GetBytes(xml)))
        {
            try {
                XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { XmlResolver = null });
                LaunchFromLocalNotificationEventArgs response = serializer.Deserialize(reader) as LaunchFromLocalNotificationEventArgs;
                if(response == null)
                    return;
                
                OmoteLog.Info("Launch From PushNotification: (ScheduleId={0}, Message={1}, DateTime={2}",
                              response.ScheduleId, response.Label, response.Message, response.Scheduled);
                if( OnLaunchFromLocalNotification != null ) {
                    OnLaunchFromLocalNotification( this, response );
                }
            }
            catch (System.FormatException e) {
                OmoteLog.Error("Invalid Argument: CallbackOnLaunchFromLocalNotification.");
                OmoteLog.Error(e.StackTrace);
            }
        }
    }
}
