/*
 * Implements the native helper for iOS by forwarding dialogs, version lookup and sharing to the
 * bound native functions. Image shares first store the callback target and method in two fields.
 * They then produce a PNG under the persistent data path, either by capturing a screenshot or by
 * encoding a texture from Resources. Finally a coroutine calls the native share one frame later.
 * Because the fields are shared, a second share started before the first coroutine runs replaces
 * the callback target of the first.
 */
using UnityEngine;
using System.Collections;

namespace Garvevik {

	public class NativeHelperIOS : MonoBehaviour, INativeHelper {
		private string mCallbackTargetObjectName = string.Empty;
		private string mCallbackMethodName = string.Empty;

		private delegate void NativeDelegate();

		public void ShowDialog(string title, string text, GameObject callbackTargetGameObject = null, string callbackMethod = "") {
			// With no target object there is nothing to call back, so a one-button dialog with the
			// OK label is shown; otherwise native code receives the object's name, not the object.
			if (callbackTargetGameObject == null) {
				NativeBindingIOS.GarvevikPlugin_ShowNativeDialogOnlyOK(title, text, Native.BUTTON_OK_LABEL);
			} else {
				NativeBindingIOS.GarvevikPlugin_ShowNativeDialog(title, text, callbackTargetGameObject.name, callbackMethod, Native.BUTTON_OK_LABEL, Native.BUTTON_Cancel_LABEL);
			}
		}

		public void ShowDialogCustomButtonLable(string title, string text, GameObject callbackTargetGameObject = null, string callbackMethod = "", string buttonLabel1 = "", string buttonLabel2 = "") {
			// Without a target only buttonLabel1 is used and buttonLabel2 is ignored.
			if (callbackTargetGameObject == null) {
				NativeBindingIOS.GarvevikPlugin_ShowNativeDialogOnlyOK(title, text, buttonLabel1);
			} else {
				NativeBindingIOS.GarvevikPlugin_ShowNativeDialog(title, text, callbackTargetGameObject.name, callbackMethod, buttonLabel1, buttonLabel2);
			}
		}

		public void ShowDialogWithOKCacel(string title, string text, GameObject callbackTargetGameObject, string callbackMethod) {
			// callbackTargetGameObject must not be null, since its name is read directly.
			NativeBindingIOS.GarvevikPlugin_ShowNativeDialog(title, text, callbackTargetGameObject.name, callbackMethod, Native.BUTTON_OK_LABEL, Native.BUTTON_Cancel_LABEL);
		}

		public void ShowDialogWithOKCacelCustomButtonLabel(string title, string text, GameObject callbackTargetGameObject, string callbackMethod, string buttonLabel1, string buttonLabel2) {
			NativeBindingIOS.GarvevikPlugin_ShowNativeDialog(title, text, callbackTargetGameObject.name, callbackMethod, buttonLabel1, buttonLabel2);
		}

		public string GetAppVersion() {
			return NativeBindingIOS.GetVersionCode();
		}

		public void TweetWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) 
		{
			NativeBindingIOS.GarvevikPlugin_TweetWithCallback (text, callbackTargetGameObjectName, callbackMethod);
		}

		public void TweetScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) 
		{
			// An empty url is passed when the caller gives none.
			TweetScreenshotWithCallback_ (text, string.Empty, callbackTargetGameObjectName, callbackMethod);
		}

		public void TweetScreenshotWithCallback (string text, string url, string callbackTargetGameObjectName, string callbackMethod) 
		{
			TweetScreenshotWithCallback_ (text, url, callbackTargetGameObjectName, callbackMethod);
		}

		public void TweetImageWithCallback (string text, string imgName, string callbackTargetGameObjectName, string callbackMethod) 
		{
			TweetImageWithCallback_ (text, string.Empty, imgName, callbackTargetGameObjectName, callbackMethod);
		}

		public void TweetImageWithCallback (string text, string url, string imgName, string callbackTargetGameObjectName, string callbackMethod) 
		{
			TweetImageWithCallback_ (text, url, imgName, callbackTargetGameObjectName, callbackMethod);
		}

		public void TweetScreenshotWithCallback_ (string message, string url, string callbackTargetGameObjectName, string callbackMethod)
		{
			// Stored before the capture so the deferred native call reads this target and method.
			mCallbackTargetObjectName = callbackTargetGameObjectName;
			mCallbackMethodName = callbackMethod;
			// Names resolve to the second, as in screenshot_ followed by 14 digits and .png, so
			// two captures within one second get the same name.
			string imageName = GetScreenshotImageName ("screenshot", "png");
			// CaptureScreenshot writes the file later rather than before it returns, so the share
			// is deferred until the file exists under persistentDataPath.
			UnityEngine.Application.CaptureScreenshot (imageName);
			string filename = UnityEngine.Application.persistentDataPath + "/" + imageName;
			StartCoroutine(ExecuteImageShare(() => {
				TwitterShareWithImage(message, url, filename);
				Debug.Log("TwitterShareWithImage text=" + message + " url=" + url + " filename=" + filename);
				}, filename));
		}

		private IEnumerator ExecuteImageShare(NativeDelegate action, string filePath)
		{
			// Polls once per frame; if the file never appears, the action never runs and the
			// coroutine keeps polling.
			while (!System.IO.File.Exists (filePath)) {
				yield return null;
			}
			action ();
		}

		private string GetScreenshotImageName(string baseName, string extension)
		{
			string now = System.DateTime.Now.ToString ("yyyyMMddHHmmss");
			return baseName + "_" + now + "." + extension;
		}

		public void TwitterShareWithImage(string text, string url, string filename) {
			StartCoroutine(coPostTweetWithImageIPhoneNative(text, url, filename));
		}

		private IEnumerator coPostTweetWithImageIPhoneNative(string text, string url, string filename) {
			// Waits one frame, then reads the callback fields as they are at that moment, not as
			// they were when the coroutine started.
			yield return 0;
			NativeBindingIOS.GarvevikPlugin_TweetImageWithCallback(text, url, filename, mCallbackTargetObjectName, mCallbackMethodName);
		}

		public void TweetImageWithCallback_ (string text, string url, string imgName, string callbackTargetGameObjectName, string callbackMethod) {
			mCallbackTargetObjectName = callbackTargetGameObjectName;
			mCallbackMethodName = callbackMethod;

			ShareResourcesImgToTwitter(text, url, imgName);
		}

		public void ShareResourcesImgToTwitter(string text, string url, string imgName) {
			string filename = string.Empty;
			// With a null or empty imgName, filename stays empty and the tweet is sent with no
			// image file.
			if (!string.IsNullOrEmpty(imgName)) {
				filename = System.IO.Path.Combine(Application.persistentDataPath, imgName + ".png");
				// The PNG is written only once and reused on later shares, so a changed Resources
				// image is not re-encoded while the old file exists.
				if (!System.IO.File.Exists(filename)) {
					// Looks up Img/imgName in any Resources folder; the texture must exist there
					// and be readable for EncodeToPNG to succeed.
					Texture2D texture = (Texture2D)Resources.Load("Img/" + imgName);
					KDebug.ASSERT(texture != null, "TwitterShares : ShareResourceImgToTwitter : Failed to Load Img from Resources");

					System.IO.File.WriteAllBytes(filename, texture.EncodeToPNG());
				}
			}
			TwitterShareWithImage(text, url, filename);
		}

		public void FacebookWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) 
		{
			// Shares text only, passing an empty image path.
			NativeBindingIOS.GarvevikPlugin_FacebookWithCallback (text, string.Empty, callbackTargetGameObjectName, callbackMethod);
		}

		public void FacebookScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) 
		{
			FacebookScreenshotWithCallback_ (text, callbackTargetGameObjectName, callbackMethod);
		}

		public void FacebookImageWithCallback (string text, string image, string callbackTargetGameObjectName, string callbackMethod) 
		{
			FacebookImageWithCallback_ (text, image, callbackTargetGameObjectName, callbackMethod);
		}

		public void FacebookImageWithCallback_ (string text, string image, string callbackTargetGameObjectName, string callbackMethod) {
			mCallbackTargetObjectName = callbackTargetGameObjectName;
			mCallbackMethodName = callbackMethod;

			ShareResourcesImgToFacebook(text, image);
		}

		public void ShareResourcesImgToFacebook(string text, string imgName) {
			// Empty names are not special-cased here: an empty imgName becomes a file named .png
			// and a Resources lookup of Img/.
			var filename = System.IO.Path.Combine(Application.persistentDataPath, imgName + ".png");
			if (!System.IO.File.Exists(filename)) {
				Texture2D texture = (Texture2D)Resources.Load("Img/" + imgName);
				KDebug.ASSERT(texture != null, "FacebookShares : ShareResourceImgToFacebook : Failed to Load Img from Resources");

				System.IO.File.WriteAllBytes(filename, texture.EncodeToPNG());
			}
			FacebookShareWithImage(text, filename);
		}

		public void FacebookShareWithImage(string text, string filename) {
			StartCoroutine(coPostFacebookWithImageIPhoneNative(text, filename));
		}

		private IEnumerator coPostFacebookWithImageIPhoneNative(string text, string filename) {
			yield return 0;
			// Same one-frame deferral as the tweet path, reading the stored callback fields when
			// it runs.
			NativeBindingIOS.GarvevikPlugin_FacebookWithCallback(text, filename, mCallbackTargetObjectName, mCallbackMethodName);
		}

		public void FacebookScreenshotWithCallback_ (string message, string callbackTargetGameObjectName, string callbackMethod)
		{
			mCallbackTargetObjectName = callbackTargetGameObjectName;
			mCallbackMethodName = callbackMethod;
			// Same capture-then-wait flow as the tweet screenshot path, but with no url.
			string imageName = GetScreenshotImageName ("screenshot", "png");
			UnityEngine.Application.CaptureScreenshot (imageName);
			string filename = UnityEngine.Application.persistentDataPath + "/" + imageName;
			StartCoroutine(ExecuteImageShare(() => {
				FacebookShareWithImage(message, filename);
				Debug.Log("FacebookShareWithImage text=" + message + " filename=" + filename);
			}, filename));
		}
	}
}
