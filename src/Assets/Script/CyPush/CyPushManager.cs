/*
 * Keeps one CyPushManager alive across scenes and ties local notifications to app focus. Pending
 * notifications are cancelled when focus returns. When focus is lost, a heart-full reminder is
 * scheduled, but only while hearts are not yet full.
 */
using UnityEngine;

public class CyPushManager : SingletonMonoBehaviour<CyPushManager> {

	public CyPush CyPushController { get; private set;}

	public void Awake()
	{
		// Any later copy destroys its whole GameObject, so only the first instance survives.
		if (this != CyPushManager.Instance)
		{
			Destroy(this.gameObject);
			return;
		}
		
		DontDestroyOnLoad(this.gameObject);
		CyPushController = GetComponent<CyPush>();
		CyPushController.CancelAllLocalNotification ();

	}

	/// <summary>
	/// Handles the application focus event.
	/// </summary>
	/// <param name="focus">If set to <c>true</c> focus.</param>
	void OnApplicationFocus(bool focus){
		if (focus) {
			CyPushController.CancelAllLocalNotification();
		} else {
			NotifyHeartFull();
		}
	}
	
	public void NotifyHeartFull() {
		if (!GameManager.Instance.IsHeartFull ()) {
			CyPushController.ScheduleLocalNotification (Constant.NOTIFICATION_MESSAGE, DataManager.GetHartTime (), "heart_is_full", 1);
		}
	}
}
