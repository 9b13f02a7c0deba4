/*
 * Implements INativeHelper inside the editor by building the dialog in the scene instead of
 * calling native code. Each dialog call loads the Prefab/Dialog resource, parents it under the
 * canvas found at UGUIRootObject/Canvas, centres it and hands every argument to its DialogManager.
 * For this to work, the prefab must exist under a Resources folder with a RectTransform and a
 * DialogManager, and that canvas path must exist in the loaded scene.
 */
using UnityEngine;

namespace Garvevik
{
	public class NativeHelperUnityEditor : MonoBehaviour, INativeHelper
	{
		/// <summary>
		/// Unlike the Android version, a null target gets no special handling here:
		/// DialogManager.Init receives all arguments unchanged, including both labels.
		/// </summary>
		public void ShowDialogCustomButtonLable (string title, string text, GameObject callbackTargetGameObject = null, string callbackMethod = "", string buttonLabel1 = "", string buttonLabel2 = "")
		{
			GameObject dialogPrefab = Instantiate(Resources.Load("Prefab/Dialog"), Vector3.zero, Quaternion.identity) as GameObject;
			// SetParent keeps the world position by default, so scale and positions are reset
			// afterwards to show the dialog at the canvas centre at its authored size.
			dialogPrefab.transform.SetParent(GameObject.Find("UGUIRootObject/Canvas").transform);
			dialogPrefab.transform.localScale = Vector3.one;
			dialogPrefab.GetComponent<RectTransform>().localPosition = Vector3.zero;
			dialogPrefab.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			dialogPrefab.GetComponent<DialogManager>().Init(title, text, callbackTargetGameObject, callbackMethod, buttonLabel1, buttonLabel2);
		}

		public void ShowDialogWithOKCacelCustomButtonLabel (string title, string text, GameObject callbackTargetGameObject, string callbackMethod, string buttonLabel1, string buttonLabel2)
		{
			GameObject dialogPrefab = Instantiate(Resources.Load("Prefab/Dialog"), Vector3.zero, Quaternion.identity) as GameObject;
			dialogPrefab.transform.SetParent(GameObject.Find("UGUIRootObject/Canvas").transform);
			dialogPrefab.transform.localScale = Vector3.one;
			dialogPrefab.GetComponent<RectTransform>().localPosition = Vector3.zero;
			dialogPrefab.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			// The only difference from ShowDialogCustomButtonLable is that this calls
			// InitWithOKCancel instead of Init.
			dialogPrefab.GetComponent<DialogManager>().InitWithOKCancel(title, text, callbackTargetGameObject, callbackMethod, buttonLabel1, buttonLabel2);
		}

		public string GetAppVersion()
		{
			// Returns a fixed string; no player or build setting is read in the editor.
			return "1.0.0";
		}

		/// <summary>
		/// Empty bodies: in the editor these sharing calls do nothing and send no callback.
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
