using UnityEngine;

namespace Garvevik {
	// プラットフォームごとのネイティブ処理(NativeHelperAndroid/IOS/UnityEditor)
	public interface INativeHelper {
		/// <summary>
		/// Dialogs take the callback GameObject itself, while the share methods take the
		/// GameObject's name plus a method name.
		/// </summary>
		void ShowDialogCustomButtonLable(string title, string text, GameObject callbackTargetGameObject = null, string callbackMethod = "", string buttonLabel1 = "", string buttonLabel2 = "");
		void ShowDialogWithOKCacelCustomButtonLabel(string title, string text, GameObject callbackTargetGameObject, string callbackMethod, string buttonLabel1, string buttonLabel2);
		string GetAppVersion();
		void TweetWithCallback(string text, string callbackTargetGameObjectName, string callbackMethod);
		void TweetScreenshotWithCallback(string text, string callbackTargetGameObjectName, string callbackMethod);
		/// <summary>
		/// The overloads with url add a link. Native also routes its text-plus-url tweet to
		/// TweetImageWithCallback with an empty imgName.
		/// </summary>
		void TweetScreenshotWithCallback(string text, string url, string callbackTargetGameObjectName, string callbackMethod);
		void TweetImageWithCallback(string text, string imgName, string callbackTargetGameObjectName, string callbackMethod);
		void TweetImageWithCallback(string text, string url, string imgName, string callbackTargetGameObjectName, string callbackMethod);
		void FacebookWithCallback(string text, string callbackTargetGameObjectName, string callbackMethod);
		void FacebookScreenshotWithCallback(string text, string callbackTargetGameObjectName, string callbackMethod);
		void FacebookImageWithCallback(string text, string image, string callbackTargetGameObjectName, string callbackMethod);
	}
}
