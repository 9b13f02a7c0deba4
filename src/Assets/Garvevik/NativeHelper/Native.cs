using UnityEngine;

namespace Garvevik {
	public class Native : MonoBehaviour {
		private static Native instance;
		private INativeHelper helper;
		public static string BUTTON_OK_LABEL = "OK";
		public static string BUTTON_Cancel_LABEL = "Cancel";

		public static Native Instance
		{
			get
			{
				if (instance == null)
				{
					instance = (Native) FindObjectOfType(typeof(Native));
					if (instance == null)
					{
						var obj = new GameObject();
						obj.transform.parent = GarvevikSystem.Instance.transform;

						obj.name = "Native";
						instance = obj.gameObject.AddComponent<Native>();
					}
				}

				return instance;
			}
		}
		void Awake() {
			Init ();
		}

		public void Init() {
			#if UNITY_IOS && !UNITY_EDITOR
			helper = gameObject.AddComponent<NativeHelperIOS>();
			#elif UNITY_ANDROID
			helper = gameObject.AddComponent<NativeHelperAndroid> ();
			#else
			helper = gameObject.AddComponent<NativeHelperUnityEditor>();
			#endif
		}

		public static void ShowDialog(string title, string text, GameObject callbackTargetGameObject = null, string callbackMethod = "") {
			ShowDialogCustomButtonLable(title, text, callbackTargetGameObject, callbackMethod, BUTTON_OK_LABEL, BUTTON_Cancel_LABEL);
		}
		public static void ShowDialogCustomButtonLable(string title, string text, GameObject callbackTargetGameObject = null, string callbackMethod = "", string buttonLabel1 = "", string buttonLabel2 = "") {
			Instance.helper.ShowDialogCustomButtonLable(title, text, callbackTargetGameObject, callbackMethod, buttonLabel1, buttonLabel2);
		}

		public static void ShowDialogWithOKCacel(string title, string text, GameObject callbackTargetGameObject, string callbackMethod) {
			ShowDialogWithOKCacelCustomButtonLabel (title, text, callbackTargetGameObject, callbackMethod, BUTTON_OK_LABEL, BUTTON_Cancel_LABEL);
		}

		public static void ShowDialogWithOKCacelCustomButtonLabel(string title, string text, GameObject callbackTargetGameObject, string callbackMethod, string buttonLabel1, string buttonLabel2) {
			Instance.helper.ShowDialogWithOKCacelCustomButtonLabel(title, text, callbackTargetGameObject, callbackMethod, buttonLabel1, buttonLabel2);
		}


		public static string GetAppVersion() {
			return Instance.helper.GetAppVersion ();
		}

		public static void TweetWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod)
		{
			Instance.helper.TweetWithCallback (text, callbackTargetGameObjectName, callbackMethod);
		}

		public static void TweetWithCallback (string text, string url, string callbackTargetGameObjectName, string callbackMethod)
		{
			Instance.helper.TweetImageWithCallback (text, url, string.Empty, callbackTargetGameObjectName, callbackMethod);
		}

		public static void TweetScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod)
		{
			Instance.helper.TweetScreenshotWithCallback (text, callbackTargetGameObjectName, callbackMethod);
		}

		public static void TweetScreenshotWithCallback (string text, string url, string callbackTargetGameObjectName, string callbackMethod)
		{
			Instance.helper.TweetScreenshotWithCallback (text, url, callbackTargetGameObjectName, callbackMethod);
		}

		public static void TweetImageWithCallback (string text, string imgName, string callbackTargetGameObjectName, string callbackMethod)
		{
			Instance.helper.TweetImageWithCallback (text, imgName, callbackTargetGameObjectName, callbackMethod);
		}

		public static void TweetImageWithCallback (string text, string url, string imgName, string callbackTargetGameObjectName, string callbackMethod)
		{
			Instance.helper.TweetImageWithCallback (text, url, imgName, callbackTargetGameObjectName, callbackMethod);
		}

		public static void FacebookWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) {
			Instance.helper.FacebookWithCallback (text, callbackTargetGameObjectName, callbackMethod);
		}

		public static void FacebookScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod) {
			Instance.helper.FacebookScreenshotWithCallback (text, callbackTargetGameObjectName, callbackMethod);
		}

		public static void FacebookImageWithCallback (string text, string image, string callbackTargetGameObjectName, string callbackMethod) {
			Instance.helper.FacebookImageWithCallback (text, image, callbackTargetGameObjectName, callbackMethod);
		}
	}
}
