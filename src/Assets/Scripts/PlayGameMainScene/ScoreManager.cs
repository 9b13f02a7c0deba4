/*
 * Shows the score as a row of pooled digit and comma sprites, redrawing from Update whenever Score
 * differs from the value last drawn. AddScore raises Score. ShowScoreNum breaks the score into
 * digits from the ones place up and emits objects only where a digit changed. EmitNum takes
 * objects from per-type pools and hands back the ones they replace. Start launches
 * InitialPoolItems first, because the code before its first yield builds the dictionaries that all
 * pool calls need.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScoreManager : SingletonMonoBehaviour<ScoreManager>
{
	[Serializable]
	public class NumData {
		public NumType Type;
		public GameObject Prefab;
	}
	public enum NumType {
		Zero,
		One,
		Two,
		Three,
		Four,
		Five,
		Six,
		Seven,
		Eight,
		Nine,
		Comma
	}
	/// <summary>
	/// Prefab per NumType. GetNumPrefab uses the last entry of a type and throws if a type has
	/// none.
	/// </summary>
	public NumData[] Nums;
	public ObscuredLong Score = 0;

	public Dictionary<NumType, List<GameObject>> Pools = new Dictionary<NumType, List<GameObject>> ();
	/// <summary>
	/// Objects currently on screen, per type. Each object is moved between this list and Pools, not
	/// copied.
	/// </summary>
	public Dictionary<NumType, List<GameObject>> Curretns = new Dictionary<NumType, List<GameObject>> ();
	private List<NumType> keyList;
	public int InitialPoolCount = 6; 

	public RectTransform PoolPos;
	public RectTransform ShowPos;
	public RectTransform Label;
	private long showNum;

	/// <summary>
	/// Digits last drawn, ones place first. Index i matches slot i of currentNumGOArray.
	/// </summary>
	private List<int> currentNumArray = new List<int> ();
	private List<GameObject> currentNumGOArray = new List<GameObject> ();

	public GameObject GetNumPrefab (NumType type) {
		NumData data = null;
		foreach (NumData e in Nums) {
			if (e.Type == type) {
				data = e;
			}
		}
		return data.Prefab;
	}

	// Use this for initialization
	void Start ()
	{
		// The coroutine runs to its first yield at once, so Pools, Curretns and keyList exist
		// before the first draw.
		StartCoroutine (InitialPoolItems ());
		ShowScoreNum ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (Score != showNum) {
			ShowScoreNum ();
		}
	}


	///////////////////////////////// Score //////////////////////////////////////
	// 加算する
	public void AddScore(int plus = 1) {
		// playsceneのとき
		if (PlaySceneManager.Instance.ScoreUpFlg) {
			// When ScoreUpFlg is set, the gain is scaled by 1.5 and truncated: 1 stays 1, 2
			// becomes 3, and 3 becomes 4.
			plus = (int)(plus * 1.5f);
			var x = UnityEngine.Random.Range (-3f, 0f);
			var y = UnityEngine.Random.Range (-1f, 1f);
			EffectAnimationManager.Instance.RunEffectAnimation
			(EffectAnimationManager.Effect.effect_jelly,
				transform.position + new Vector3(x, y, 0), new Quaternion(),
				EffectAnimationManager.Instance.transform, 0.2f);
		}
		Score += plus;
	}


	// スコアを表示する
	void ShowScoreNum(){
		// Records the drawn value, so Update stops redrawing until Score changes.
		showNum = Score;
		long num = showNum;
		long keta = 1;
		List<int> scoreNumArray = new List<int> (); // 数値配列
		// 数値の配列を作る
		if (num == 0) {
			scoreNumArray.Add(0);
		} else {
			// For 507, keta takes the values 1, 10 and 100, giving the digits 7, 0, 5. The loop
			// ends at 1000.
			for (; keta <= num; keta *= 10) {
				long n = keta;
				var w = (int)((num / n) % 10L);
				scoreNumArray.Add (w);
			}
		}

		int len = scoreNumArray.Count;

		keta = 0;
		float startX = -35f;
		float startY = 0f;
		float addY = -2;
		float addX = -30f;
		float addX2 = -10f;
		float addX3 = 0;
		// Digit i sits at -35 - 30i, minus 10 for each comma to its right. For 1000000 the seventh
		// digit lands at -235.
		for (int i = 0; i < len; i++) {
			var num1 = scoreNumArray [i];
			float showX = startX + addX3;
			float showY = addY + startY;
			// 数値が違う場合だけエミットする
			int prewNum = -1;
			if (currentNumArray.Count > i) {
				prewNum = currentNumArray [i];
			}
			// Only slots whose digit changed get a new object. On the first draw prewNum is -1, so
			// every digit is emitted.
			if (prewNum != num1) {
				EmitNum (num1, new Vector3 (showX, showY, 0), i);
			}



			// ","を表示
			if (i % 3 == 2 && i > 1 && i < len - 1) {
				addX3 += addX2;

				float ShowX2 = startX + addX3;
				float ShowY2 = addY + startY;
				// Commas have no slot. One is emitted only when the last drawn value had at most i
				// + 1 digits.
				if (currentNumArray.Count - 1 <= i) {
					EmitNum ((int)NumType.Comma, new Vector3 (ShowX2, ShowY2, 0),-1);
				}
			}
			addX3 += addX;
		}

		// The label moves 35 units left per digit, minus 79. A 3-digit score puts it at -184.
		Label.localPosition = new Vector3 (len * startX - 79, 0, 0);
		currentNumArray = scoreNumArray;
	}

	/// <summary>
	/// Maps 0 to 9 to digit types; 10 and any other value become a comma. It then takes an object
	/// from that pool and places it.
	/// </summary>
	public GameObject EmitNum(int num, Vector3 pos = new Vector3(), int index = -1) {

		NumType emitNumType;
		switch (num) {
		case 0 :
			emitNumType = NumType.Zero;
			break;
		case 1 :
			emitNumType = NumType.One;
			break;
		case 2 :
			emitNumType = NumType.Two;
			break;
		case 3 :
			emitNumType = NumType.Three;
			break;
		case 4 :
			emitNumType = NumType.Four;
			break;
		case 5 :
			emitNumType = NumType.Five;
			break;
		case 6 :
			emitNumType = NumType.Six;
			break;
		case 7 :
			emitNumType = NumType.Seven;
			break;
		case 8 :
			emitNumType = NumType.Eight;
			break;
		case 9 :
			emitNumType = NumType.Nine;
			break;
		case 10 :
			emitNumType = NumType.Comma;
			break;
		default :
			emitNumType = NumType.Comma;
			break;
		}

		GameObject go = GetPooledItem (emitNumType);
		RectTransform rect = go.GetComponent<RectTransform> ();
		rect.localScale = new Vector3 (1, 1, 1);
		rect.localPosition = pos;

		// A slot index swaps in the new object and returns the old one through OnInVisible. Commas
		// pass -1 and stay untracked.
		if (index != -1) {
			if (currentNumGOArray.Count > index) {
				GameObject prewGO = currentNumGOArray [index];
				currentNumGOArray[index] = go;
				OnInVisible (prewGO);
			} else {
				currentNumGOArray.Add (go);
			}
		}

		return go;
	}

	///////////////////////////////// 表示 //////////////////////////////////////
	// scoreを削除する
	void DeleteScoreNum(){
		// Sends every shown object back to its pool. The backward walk keeps Remove from skipping
		// items.
		foreach (NumType key in keyList) {
			var arr = Curretns [key];
			for (int i = arr.Count-1; i >= 0; i--) {
				GameObject e = arr [i];
				RectTransform rect = e.GetComponent<RectTransform> ();
				rect.position = PoolPos.position;

				Pools [key].Add (e);
				Curretns [key].Remove (e);
			}
		}
	}

	#region シーンに置かれたアイテム
	/// <summary>
	/// Makes lists for all eleven types, then adds one object of each type per frame,
	/// InitialPoolCount times.
	/// </summary>
	IEnumerator InitialPoolItems(){
		foreach (var type in Enum.GetValues (typeof(NumType))) {
			Pools.Add ((NumType)type, new List<GameObject> ());
			Curretns.Add ((NumType)type, new List<GameObject> ());
		}
		keyList = new List<NumType> (Curretns.Keys);

		for (int i = 0; i < InitialPoolCount; i++) {
			foreach (var type in Enum.GetValues (typeof(NumType))) {
				PoolItem ((NumType)type);
			}
			yield return new WaitForEndOfFrame ();
		}
	}
	// プールする
	public void PoolItem(NumType type) {
		GameObject goPre = GetNumPrefab (type);
		Quaternion preQ = goPre.transform.localRotation;
		GameObject go = Instantiate (goPre) as GameObject;
		RectTransform rect = go.GetComponent<RectTransform> ();
		// SetParent keeps the world rotation, so the prefab's local rotation is reapplied after
		// it.
		rect.SetParent(ShowPos);
		rect.localRotation = preQ;
		rect.position = PoolPos.position;
		rect.localScale = new Vector3 (1, 1, 1);
		Pools [type].Add (go);
	}

	public GameObject GetPooledItem(NumType type) {
		// プールが無かったらプールする
		if (Pools [type].Count == 0) {
			PoolItem (type);
		}
		var go = Pools [type] [0];
		Curretns [type].Add (go);
		Pools [type].Remove (go);
		return go;
	}

	// 使用中ならプールに返す
	public void OnInVisible(GameObject go) {
		// Returns go to the first type whose on-screen list holds it. An object not found in any
		// list is ignored.
		foreach (NumType key in keyList) {
			// find pool
			var arr = Curretns [key];
			if (arr.Contains (go)) {
				backToPool (key, go);
				break;
			}
		}
	}
	// プールにもどす
	void backToPool(NumType type, GameObject go) {
		RectTransform rect = go.GetComponent<RectTransform> ();
		rect.position = PoolPos.position;
		Pools [type].Add (go);
		Curretns [type].Remove (go);
	}
	#endregion
}
