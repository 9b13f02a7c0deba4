/*
 * Keeps one scene loader alive across scene changes and loads scenes asynchronously behind a
 * covering panel. LoadScene starts a coroutine that records the loading scene and sets
 * InTransition. For PlayScene it also shows a random tip and sets a 1 second minimum, using 0.25
 * seconds otherwise. The coroutine then waits for the load to finish, hides the panel and records
 * the new current scene.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class SceneTrasitionManager : SingletonMonoBehaviour<SceneTrasitionManager>
{
	public enum SceneName
	{
		TitleScene,
		MyPageScene,
		PlayScene,
		ResultScene,
		None
	}

	public GameObject Panel;
	public GameObject Tip;
	public Sprite[] Tips;

	[HideInInspector]
	public bool InTransition = false;

	private float TransitionMinimumTime = 0.25f;//移動演出最低でも0.25秒

	public SceneName CurrentSceneName = SceneName.None;
	public SceneName LoadingSceneName = SceneName.None;

	public void Awake()
	{
		// A duplicate destroys itself, so the first instance persists through scene loads.
		if (this != Instance)
		{
			Destroy(this.gameObject);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	public void LoadScene(SceneName name)
	{
		StartCoroutine(LoadSceneAsync(name));
	}

	private IEnumerator LoadSceneAsync(SceneName name)
	{
		LoadingSceneName = name;
		InTransition = true;
		OmotenashiManager.SetOmoteVisable(false);

		if (name == SceneName.PlayScene)
		{
			Tip.SetActive(true);
			SetTipsRandom();
			TransitionMinimumTime = 1.0f;
		}
		else
		{
			OmotenashiManager.SetOmoteVisable(true);
			Tip.SetActive(false);
			TransitionMinimumTime = 0.25f;
		}

		Panel.SetActive(true);

		float fromTime = Time.time;
		//次のシーンのロード開始
		var async = SceneManager.LoadSceneAsync(name.ToString());

		// Held activation stops loading at progress 0.9, and isDone stays false until activation
		// is allowed below.
		async.allowSceneActivation = false;
		
		float timer = 0;
		
		//現在時間と刻んだ時間の差を見て0.25秒たってるかを見る
		while (!async.isDone || (Time.time - fromTime) < TransitionMinimumTime)
		{

			// After reaching 0.9, activation waits another 2 seconds of scaled frame time. The
			// loop also lasts at least the minimum time, so even a fast load keeps the panel up
			// for about 2 seconds.
			if (async.progress >= 0.9f)
			{
				timer += Time.deltaTime;
				if (timer >= 2.0f)
				{

					async.allowSceneActivation = true;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		// One extra frame passes before the panel is hidden.
		yield return null;
		Panel.SetActive(false);
		OmotenashiManager.SetOmoteVisable(true);
		
		LoadingSceneName = SceneName.None;
		CurrentSceneName = name;
		InTransition = false;
	}

	private void SetTipsRandom()
	{
		// The integer Range excludes the upper bound, giving 0 to Tips.Length - 1 before the cap
		// at 3.
		int index = UnityEngine.Random.Range(0, Tips.Length);
		if (index > 3)
			index = 3;   // fail safe

		Tip.GetComponent<Image>().sprite = Tips[index];
	}

}
