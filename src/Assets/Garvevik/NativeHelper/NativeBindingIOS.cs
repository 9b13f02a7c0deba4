/*
 * Declares C# entry points into native functions linked into the iOS app itself, which the
 * "__Internal" library name selects. Dialog and share calls take the callback target's object name
 * and method name as strings, so results come back by name.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace Garvevik {
	public class NativeBindingIOS {
		[DllImport("__Internal")]
		public static extern void GarvevikPlugin_ShowNativeDialog(string title, string text, string callbackTargetGameObjectName, string callbackMethod, string buttonLabel1, string buttonLabel2);

		/// <summary>
		/// Takes no callback target, so this dialog cannot report which button was pressed.
		/// </summary>
		[DllImport("__Internal")]
		public static extern void GarvevikPlugin_ShowNativeDialogOnlyOK(string title, string text, string buttonLabel);

		[DllImport("__Internal")]
		public static extern string GetVersionCode();

		[DllImport ("__Internal")]
		public static extern void GarvevikPlugin_TweetWithCallback (string message, string callbackTargetGameObjectName, string callbackMethod);

		[DllImport ("__Internal")]
		public static extern void GarvevikPlugin_TweetImageWithCallback (string text, string url, string image, string callbackTargetGameObjectName, string callbackMethod);

		[DllImport ("__Internal")]
		public static extern void GarvevikPlugin_FacebookWithCallback (string message, string image, string callbackTargetGameObjectName, string callbackMethod);
	}
}
