/*
 * Shares text and images to LINE, Twitter and a Java GooglePlusExtension helper on Android through
 * JNI calls. GetInstance lazily creates one GameObject carrying this component and calls Init,
 * which caches the current Unity activity in static fields that later posts use. LINE and Twitter
 * posts first check whether the native app is installed. If it is, a coroutine builds a SEND
 * intent wrapped in a chooser; otherwise a web share URL is opened. Screenshot variants capture a
 * timestamped PNG, then wait frame by frame until the file exists before passing its path to the
 * image share.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
namespace Garvevik
{
	//Twitter、Line、などの共有をまとめるコンポーネントスクリプト
	public class SNSShare : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares the activity cached by AwakeLine; the installed check reads
	/// l_currentActivity and needs Init to have run first.
	/// </summary>
	private static AndroidJavaObject l_unityPlayer = null;
	private static AndroidJavaObject l_currentActivity = null;

	// uses native android to send image to Line instead
	private void AwakeLine()
	{
		l_unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		l_currentActivity = l_unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 
	}
	private static string lineUrl(string text, string url)
	{
		string shareBody = text;
		string shareSubject = url;
		string shareUrl =   shareBody + " " + shareSubject;

		return "http://line.me/R/msg/text/?" + shareUrl;
	}
	// android binding to use share to other apps
	// android binding to use share to string
	// image is optional, leave null if not used
	private void PostLineMessageOrImageAndroidNative(string text, string filename)
	{

		// The installed check lists every installed application on each call.
		if (AndroidBinding.CheckInstalledPackage(l_currentActivity, "jp.naver.line.android") == true)
		{
			// if image is not null send image with image path
			if (filename != null)
			{
				// coroutine delay time if I use native app
				StartCoroutine(coPostLineMessageOrImageAndroidNative(null, filename));

			}
			else
			{
				// Text is only sent when no filename is given; with a filename the coroutine
				// receives a null message, so image posts carry no text.
				StartCoroutine(coPostLineMessageOrImageAndroidNative(text, null));

			}

		}
		else
		{
			Application.OpenURL("http://line.me/R/msg/text/?" + WWW.EscapeURL(text));
		}
	}
	
	/// <summary>
	/// Waits one second before building the intent.
	/// </summary>
	private IEnumerator coPostLineMessageOrImageAndroidNative(string message, string imagePath)
	{
		yield return new WaitForSeconds(1);

		using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent"))
		{
			intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
			intent.Call<AndroidJavaObject>("setPackage", "jp.naver.line.android");

			// The message is checked first, so when both are non-null only the text is sent; when
			// both are null the coroutine ends at yield break without launching anything.
			if (message != null)
			{
				intent.Call<AndroidJavaObject>("setType", "text/plain");
				intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", message);
			}
			else if (imagePath != null)
			{
				intent.Call<AndroidJavaObject>("setType", "image/png"); // or "image/jpeg"
				
				AndroidJavaClass uri = new AndroidJavaClass("android.net.Uri");

				AndroidJavaObject file = new AndroidJavaObject("java.io.File", imagePath);

				// The image path is wrapped as a file Uri and attached as the stream extra.
				intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.STREAM", uri.CallStatic<AndroidJavaObject>("fromFile", file));
			}
			else
			{
				yield break;
			}

			// The chooser has an empty title, and the same intent is also passed as an initial
			// intent.
			AndroidJavaObject chooser = intent.CallStatic<AndroidJavaObject>("createChooser", intent, string.Empty);

			chooser.Call<AndroidJavaObject>("putExtra", "android.intent.extra.INITIAL_INTENTS", new AndroidJavaObject[] { intent });
			
			// Starts the chooser through t_currentActivity, the activity cached by AwakeTwitter,
			// so this also relies on Init having run.
			t_currentActivity.Call("startActivity", chooser);
		}
	}
	public void LineShare(string text, string url)
	{
		string status = text + " " + url;
		PostLineMessageOrImageAndroidNative(status, null);
	}

	public void LineShareOnlyImage(string filename)
	{
		PostLineMessageOrImageAndroidNative(null, filename);
	}

	public void LineShareOnlyScreenshot()
	{
		string name = GetScreenshotImageName("screenshot", "png");

		// The screenshot is written after this call returns, not during it, so the share waits in
		// ExecuteImageShare until the file appears under persistentDataPath.
		Application.CaptureScreenshot(name);
			
		string filename = Application.persistentDataPath + "/" + name;

		StartCoroutine(ExecuteImageShare(() => LineShareOnlyImage(filename), filename));
	}

	public void ShareResourcesImgToLine(string imgName)
	{
		string path = Path.Combine(Application.persistentDataPath, imgName + ".png");
		
		// The resource is exported to PNG only once; after that the cached file is reused, even if
		// the resource under that name changes.
		if (!File.Exists(path))
		{
			Texture2D texture = Resources.Load("Img/" + imgName) as Texture2D;

			KDebug.ASSERT(texture != null, "TwitterShares : ShareResourceImgToTwitter : Failed to Load Img from Resources");

			File.WriteAllBytes(path, texture.EncodeToPNG());
		}
		LineShareOnlyImage(path);
	}


	private void AwakeGooglePlus(){}

		private void PostGooglePlus(string strText, string strUrl){
			// Unlike LINE and Twitter, this looks up the current activity fresh on every call
			// instead of using a cached static.
			using (AndroidJavaClass jUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				if (jUnityPlayer != null) {
					using (AndroidJavaObject jActivity = jUnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
						if (jActivity != null) {
							AndroidJavaClass jGooglePlusExtension = new AndroidJavaClass ("jp.dortedor.GooglePlusExtension");
							jGooglePlusExtension.CallStatic("GooglePlusShare", jActivity, strText, strUrl);
							jActivity.Dispose ();
						}
					}
				}
			}
		}

		private void PostGooglePlusWithImage(string strText, string strUrl, string strImage){
			using (AndroidJavaClass jUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				if (jUnityPlayer != null) {
					using (AndroidJavaObject jActivity = jUnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
						if (jActivity != null) {
							AndroidJavaClass jGooglePlusExtension = new AndroidJavaClass ("jp.dortedor.GooglePlusExtension");
							// Same Java static as PostGooglePlus, with the image path as an extra
							// fourth argument.
							jGooglePlusExtension.CallStatic("GooglePlusShare", jActivity, strText, strUrl, strImage);
							jActivity.Dispose ();
						}
					}
				}
			}
		}

		public void GooglePlusShare(string text, string url){
			PostGooglePlus(text, url);
		}
		public void GooglePlusShareWithImage(string text, string url, string filename){
			PostGooglePlusWithImage(text, url, filename);
		}
		public void GooglePlusShareWithScreenshot(string text, string url){
			string name = GetScreenshotImageName ("screenshot", "png");
			Application.CaptureScreenshot (name);
			string filename = Application.persistentDataPath + "/" + name;

			StartCoroutine (ExecuteImageShare (() => this.GooglePlusShareWithImage (text, url, filename), filename));
		}
		
		/// <summary>
		/// Holds the one GameObject carrying this component; Unity's null comparison also treats a
		/// destroyed object as null, so GetInstance then builds a new one.
		/// </summary>
		private static GameObject snsShare = null;

		public void AwakeFacebook()
		{
		}



		private static AndroidJavaObject t_unityPlayer = null;
		private static AndroidJavaObject t_currentActivity = null;

		//ツイートの準備
		private void AwakeTwitter()
		{
			t_unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			t_currentActivity = t_unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		}
		private static string twitterUrl(string text, string url, string tags)
		{
			string shareBody = text;
			string shareSubject = url;
			string shareTags = tags;

			return "http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(shareBody) + "&url=" + WWW.EscapeURL(shareSubject) + "&hashtags=" + WWW.EscapeURL(shareTags);
		}
		// android binding to use share to other apps
		// android binding to use share to string
		// image is optional, leave null if not used
		private void PostTweetWithImageAndroidNative(string text, string filename)
		{
			// The limit applies to the whole string built by the caller, including url and
			// hashtags; a null, empty or over-140-character string is only logged and nothing is
			// posted.
			if (string.IsNullOrEmpty (text) || text.Length > 140) 
			{
				Debug.Log (string.Format ("PostTweet - text[{0}] is empty or too long.", text));
				return;
			}
			
			if (AndroidBinding.CheckInstalledPackage(t_currentActivity, "com.twitter.android") == true)
			{
				// if image is not null send image with image path
				if (filename != null)
				{
					StartCoroutine(coPostTweetWithImageAndroidNative(text, filename));
				}
				else
				{
					StartCoroutine(coPostTweetWithImageAndroidNative(text, filename));
				}
			}
			else
			{
				// The web fallback sends only the escaped text; any image is dropped.
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(text));
			}
		}

		private IEnumerator coPostTweetWithImageAndroidNative(string message, string imagePath)
		{
			// Defers the intent by one frame.
			yield return 0;
			
			using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent"))
			{
				intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
				intent.Call<AndroidJavaObject>("setPackage", "com.twitter.android");
				// The type stays text/plain even when an image stream is attached; text and image
				// can both be set here, unlike the LINE path.
				intent.Call<AndroidJavaObject>("setType", "text/plain");
				
				if (message != null)
				{
					intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", message);
				}

				if (imagePath != null)
				{
					AndroidJavaClass uri = new AndroidJavaClass("android.net.Uri");
					AndroidJavaObject file = new AndroidJavaObject("java.io.File", imagePath);

					intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.STREAM", uri.CallStatic<AndroidJavaObject>("fromFile", file));
				}
				
				AndroidJavaObject chooser = intent.CallStatic<AndroidJavaObject>("createChooser", intent, string.Empty);
				chooser.Call<AndroidJavaObject>("putExtra", "android.intent.extra.INITIAL_INTENTS", new AndroidJavaObject[] { intent });
				
				t_currentActivity.Call("startActivity", chooser);
			}
		}

		//普通にツイート
		public void TwitterShare(string text, string url, string tags)
		{
			string[] tag = tags.Split(","[0]);

			string str = text + " " + url + " ";
			foreach(string tg in tag)
			{
				str += '#' + tg + " "; 
			}
			PostTweetWithImageAndroidNative (str, null);
		}
		//画像付きツイート
		public void TwitterShareWithImage(string text, string url, string tags, string filename)
		{
			string[] tag = tags.Split(","[0]);
			string str = text + " " + url + " ";
			foreach(string tg in tag)
			{
				str += '#' + tg + " "; 
			}
			PostTweetWithImageAndroidNative (str, filename);

		}

		public void TwitterShareWithScreenshot(string text, string url, string tags)
		{
			string name = GetScreenshotImageName("screenshot", "png");

			Application.CaptureScreenshot(name);
			
			string filename = Application.persistentDataPath + "/" + name;
				
			StartCoroutine(ExecuteImageShare(() => TwitterShareWithImage(text, url, tags, filename), filename));
		}

		public void ShareResourcesImgToTwitter(string text, string url, string tags, string imgName)
		{
			string path = Path.Combine(Application.persistentDataPath, imgName + ".png");
		
			if (!File.Exists(path))
			{
				Texture2D texture = Resources.Load("Img/" + imgName) as Texture2D;

				KDebug.ASSERT(texture != null, "TwitterShares : ShareResourceImgToTwitter : Failed to Load Img from Resources");

			File.WriteAllBytes(path, texture.EncodeToPNG());
		}

			TwitterShareWithImage(text, url, tags, path);
		}

		public static SNSShare GetInstance()
		{
			if (snsShare == null)
            {
                GameObject snsObj = new GameObject();
                // The new object is parented under GarvevikSystem.Instance only when a GameObject
                // named GarvevikSystem is found in the scene.
                if(GameObject.Find("GarvevikSystem")!=null)snsObj.transform.parent = GarvevikSystem.Instance.transform;
                snsObj.name = "SNSShare";
                SNSShare script = snsObj.gameObject.AddComponent<SNSShare>();
                script.Init();
                snsShare = snsObj;
            }

			return snsShare.GetComponent<SNSShare>();
		}
		

        /// <summary>
        /// Caches both activities, which the LINE and Twitter posts need; posts made before this
        /// runs have no activity to use.
        /// </summary>
        public void Init()
        {
            snsShare = gameObject;

			AwakeTwitter();
			AwakeLine();
			AwakeGooglePlus();

		}


		/// <summary>
		/// Polls once per frame with no time limit, so the action runs only once the file exists
		/// and never runs while it is missing.
		/// </summary>
		private IEnumerator ExecuteImageShare(SNSShareDelegate action, string filePath)
		{
			
			while(!File.Exists(filePath))
			{
				yield return null;
			}
			action();
		}

        private string GetScreenshotImageName(string baseName, string extension)
        {
            // The timestamp only goes down to seconds, so two captures within the same second get
            // the same name.
            string timeStamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");

            return baseName + "_" + timeStamp + "." + extension;
        }
    }
}
