/*
 * Implements INativeHelper on Android by calling static Java methods on the plugin's Bridge class
 * through Unity's JNI wrappers. It also reads the app version from the Android package manager.
 * Only strings cross to Java, so a callback target is passed as its GameObject name together with
 * a method name. No state is kept between calls, and each call builds a fresh AndroidJavaClass.
 */
using UnityEngine;

namespace Garvevik
{
	public class NativeHelperAndroid : MonoBehaviour, INativeHelper
	{
			
		/// <summary>
		/// Without a callback target, the one-button showDialog is called with only buttonLabel1,
		/// and callbackMethod and buttonLabel2 are dropped. With a target, it takes the same path
		/// as ShowDialogWithOKCacelCustomButtonLabel.
		/// </summary>
		public void ShowDialogCustomButtonLable (string title, string text, GameObject callbackTargetGameObject = null, string callbackMethod = "", string buttonLabel1 = "", string buttonLabel2 = "")
		{
			if (callbackTargetGameObject == null) {
				var bridge = new AndroidJavaClass ("jp.co.dortedor.chogeplugin.Bridge");
				bridge.CallStatic ("showDialog", new object[] { title, text, buttonLabel1 });
			} else {
				var bridge = new AndroidJavaClass ("jp.co.dortedor.chogeplugin.Bridge");
				// Sends the target's name rather than the object, because only strings are passed
				// to the Java side.
				bridge.CallStatic ("showDialogWithOKCacel", new object[] { title, text, callbackTargetGameObject.name, callbackMethod, buttonLabel1, buttonLabel2 });
			}
		}

		/// <summary>
		/// Unlike the method above, this one has no null check, so a null callbackTargetGameObject
		/// throws NullReferenceException when .name is read.
		/// </summary>
		public void ShowDialogWithOKCacelCustomButtonLabel (string title, string text, GameObject callbackTargetGameObject, string callbackMethod, string buttonLabel1, string buttonLabel2)
		{
			var bridge = new AndroidJavaClass ("jp.co.dortedor.chogeplugin.Bridge");
			bridge.CallStatic ("showDialogWithOKCacel", new object[] { title, text, callbackTargetGameObject.name, callbackMethod, buttonLabel1, buttonLabel2 });
		}

		public string GetAppVersion()
		{
			string versionName = string.Empty;
			var packageInfo = GetPackageInfo();
			// versionName is a public Java field of PackageInfo, so it is read with Get rather
			// than through a getter call.
			versionName = packageInfo.Get<string>("versionName");
			return versionName;
		}
			
		/// <summary>
		/// Goes from UnityPlayer.currentActivity to the application context, then asks that
		/// context's PackageManager for this app's own PackageInfo by its package name. The
		/// GET_ACTIVITIES constant is read from the PackageManager class and passed as the flags
		/// argument.
		/// </summary>
		private static AndroidJavaObject GetPackageInfo()
		{
			var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity").Call<AndroidJavaObject>("getApplicationContext");
			var packageManager = context.Call<AndroidJavaObject>("getPackageManager");
			var pm = new AndroidJavaClass("android.content.pm.PackageManager");
			var packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", context.Call<string>("getPackageName"),
				pm.GetStatic<int>("GET_ACTIVITIES"));
			return packageInfo;
		}

		/// <summary>
		/// Empty body, so on this platform the call returns at once and no callback is sent.
		/// </summary>
		public void TweetWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) { }

		public void TweetScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) { }

		public void TweetScreenshotWithCallback (string text, string url, string callbackTargetGameObjectName, string callbackMethod) { }

		public void TweetImageWithCallback (string text, string imgName, string callbackTargetGameObjectName, string callbackMethod) { }

		public void TweetImageWithCallback (string text, string url, string imgName, string callbackTargetGameObjectName, string callbackMethod) { }

		public void FacebookWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) { }

		public void FacebookScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) { }

		public void FacebookImageWithCallback (string text, string image, string callbackTargetGameObjectName, string callbackMethod) { }
	}
}
