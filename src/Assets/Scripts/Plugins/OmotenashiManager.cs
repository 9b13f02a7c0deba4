/*
 * Keeps one persistent instance that starts the plugin's tracking and ads. Start disables debug
 * mode and logging, sends a conversion with the saved uuid, then waits for a local install id
 * before sending a session and showing the bottom banner. Each resume from pause sends another
 * session.
 */
using UnityEngine;
using System.Collections;

public class OmotenashiManager : SingletonMonoBehaviour<OmotenashiManager>
{
	public void Awake()
	{
		// Any copy that is not the singleton instance destroys its whole GameObject.
		if (this != OmotenashiManager.Instance)
		{
			Destroy(this.gameObject);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
	}
	void OnApplicationPause(bool pause)
	{
		if (pause == false)
		{
			OmotePlugin.SendSession();
		}
	}

	private void Start()
	{
		StartCoroutine(OmotInstallation());
	}

	private IEnumerator OmotInstallation()
	{
		OmotePlugin.SetDebugMode(false);
		OmotePlugin.SetDebugLogEnabled(false);

		OmotePlugin.SendConversion(Garvevik.SaveDataManager.uuid);

		// Polls once per frame end; only an empty string keeps waiting, so a null id also ends the
		// loop.
		while(string.Empty.Equals(OmotePlugin.GetInstallIdLocal()))
		{
			yield return new WaitForEndOfFrame();
		}
		OmotePlugin.SendSession();

		SetOmoteVisable(true);

	}

	public static void SetOmoteVisable(bool flg)
	{
		if (flg)
		{
			OmotePlugin.ShowAdAutoSize(OmotePlugin.AdTypeBanner, OmotePlugin.AdPosBannerBottom, 1, 1);
		}
		else
		{
			AdViewPromise.RemoveAll();
		}
	}

	public static void SetTitlePopupAd()
	{
		OmotePlugin.ShowAdAutoSize(OmotePlugin.AdTypePopup, string.Empty, 2, 1);
	}
}
