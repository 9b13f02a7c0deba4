/*
 * Plays effect prefabs by enum value from object pools. Start fills Pools over several frames.
 * RunEffectAnimation moves an object from Pools into Curretns and places it. When that object's
 * AnimationCallBack fires onEnd, OnInVisible parents it back under the pooling position and
 * returns it to Pools. GetPooledItem instantiates a new object when an effect's pool is empty, so
 * pools grow on demand.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EffectAnimationManager : SingletonMonoBehaviour<EffectAnimationManager>
{
	//エフェクトを列挙
	//これにIDを割り振って管理。
	public enum Effect : int
	{
		/// <summary>
		/// none gets no Pools or Curretns entry, so it must not reach GetPooledItem.
		/// </summary>
		none = 0,
		effect_blow_1,
		effect_blow_2,
		effect_candy,
		effect_coin,
		effect_damage,
		effect_dush,
		effect_jelly,
		effect_jump,
		effect_landing,
		effect_recovery,
		effect_run,
		effect_shoes,
		effect_sportsdrink,
		effect_suprer_jump,
	}

	//これに、上記のEffectのprefabを登録しておく。
	[Serializable]
	public class EffectPrefab
	{
		public Effect effect;
		public GameObject Prefab;
	}
	/// <summary>
	/// Each entry pairs one Effect with its prefab; when several entries share an Effect,
	/// GetEffectPrefab keeps the last one.
	/// </summary>
	public EffectPrefab[] EffectPrefabs;

	//発生時間の制御用ハッシュ
	private Dictionary<Effect, float> runTimes = new Dictionary<Effect, float>();

	// Use this for initialization
	void Awake()
	{
		foreach (Effect effect in Enum.GetValues(typeof(Effect)))
		{
			// Every value, none included, starts at 0 so the first request for each effect plays
			// at once.
			runTimes.Add(effect, 0f);
		}
	}

	//ポーリング
	public Dictionary<Effect, List<GameObject>> Pools = new Dictionary<Effect, List<GameObject>>();

	//アクティブなやつ
	public Dictionary<Effect, List<GameObject>> Curretns = new Dictionary<Effect, List<GameObject>>();

	//初期ポーリング数。
	public int InitialPoolCount = 5;

	// Use this for initialization
	void Start()
	{

		StartCoroutine(InitialPoolItems());

	}

	/// <summary>
	/// EffectのEnumと発生させたい座標を引数に渡すと
	/// 再生してくれる
	/// </summary>
	/// <param name="effect">Effect.</param>
	/// <param name="pos">Position.</param>
	public GameObject RunEffectAnimation(Effect effect, Vector3 pos, Quaternion qua = default(Quaternion), Transform parent = null, float waitTime = 0f)
	{
		// Throttles each effect separately: with waitTime 0.5 at level time 10, further requests
		// for that effect return null until time reaches 10.5.
		if (runTimes[effect] > Time.timeSinceLevelLoad)
		{
			return null;
		}
		runTimes[effect] = Time.timeSinceLevelLoad + waitTime;

		GameObject Obj = GetPooledItem(effect);
		Obj.transform.position = pos;
		Obj.transform.rotation = qua;
		if (parent != null)
		{
			Obj.transform.parent = parent;
		}
		else
		{
			Obj.transform.parent = this.transform;
		}

		// Set on every use so the object goes back to its pool when its animation ends.
		Obj.GetComponent<AnimationCallBack>().onEnd = OnInVisible;

		return Obj;
	}

	/// <summary>
	/// プーリングをinstantiateを行う。
	/// ルーチンでなくてもいいけど、一応。
	/// </summary>
	/// <returns>The pool items.</returns>
	private IEnumerator InitialPoolItems()
	{
		foreach (Effect type in Enum.GetValues(typeof(Effect)))
		{
			if (type != Effect.none)
			{
				Pools.Add(type, new List<GameObject>());
				Curretns.Add(type, new List<GameObject>());
			}
		}

		// Makes InitialPoolCount objects per effect, one per frame: with the 14 real effects and
		// the default 5, that is 70 objects over 70 frames.
		for (int i = 0; i < InitialPoolCount; i++)
		{
			foreach (Effect type in Enum.GetValues(typeof(Effect)))
			{
				if (type != Effect.none)
				{
					PoolItem(type);
					yield return new WaitForEndOfFrame();
				}
			}
		}
	}

	/// <summary>
	/// EffectのEnumに対応するprefabを返す
	/// </summary>
	/// <param name="effectType">Effect.</param>
	public GameObject GetEffectPrefab(Effect effectType)
	{
		EffectPrefab ret = null;
		foreach (EffectPrefab ep in EffectPrefabs)
		{
			if (ep.effect == effectType)
			{
				ret = ep;
			}
		}

		// A matching entry is required; with none, ret stays null and reading Prefab throws.
		return ret.Prefab;
	}

	/// <summary>
	/// EffectのEnumに対応するprefabを生成してプールに追加する
	/// </summary>
	/// <param name="type">Effect.</param>
	public void PoolItem(Effect type)
	{
		GameObject prefab = GetEffectPrefab(type);
		// Reparenting keeps the world rotation, so the prefab's authored local rotation is
		// reapplied under the pooling transform.
		Quaternion qua = prefab.transform.localRotation;
		GameObject mo = Instantiate(prefab);
		mo.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		mo.transform.localPosition = new Vector3(0, 0, 0);
		mo.transform.localRotation = qua;
		Pools[type].Add(mo);
	}

	/// <summary>
	/// プーリングしているobjectを取ってくる
	/// </summary>
	/// <returns>The pooled item.</returns>
	public GameObject GetPooledItem(Effect type)
	{
		if (Pools[type].Count == 0)
		{
			PoolItem(type);
		}

		GameObject mo = Pools[type][0];
		Curretns[type].Add(mo);
		Pools[type].Remove(mo);

		return mo;
	}

	/// <summary>
	/// アニメーションが終了したら呼ばれる
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnInVisible(GameObject go)
	{
		List<Effect> Keys = new List<Effect>(Curretns.Keys);
		foreach (Effect key in Keys)
		{
			List<GameObject> list = Curretns[key];
			if (list.Contains(go))
			{
				backToPool(key, go);
				break;
			}
		}
	}

	/// <summary>
	/// プールのリストに戻す
	/// </summary>
	/// <param name="type">エフェクトの種類.</param>
	/// <param name="mo">プールに戻すゲームオブジェクト.</param>
	void backToPool(Effect type, GameObject mo)
	{
		mo.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		mo.transform.localPosition = new Vector3(0, 0, 0);
		Pools[type].Add(mo.gameObject);
		Curretns[type].Remove(mo.gameObject);
	}
}
