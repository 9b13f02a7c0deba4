/*
 * Keeps a pool of coin instances for each type. Pools holds idle coins parked under the pooling
 * position, and Curretns holds the coins currently emitted. EmitCoin takes a coin from Pools,
 * places it through its MoveObject and registers OnInVisible as its callback, which moves the coin
 * back to Pools. The dictionaries get their keys in Start, so emitting before Start has run finds
 * no pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoinManager : SingletonMonoBehaviour<CoinManager>
{
	//enums
	public enum CoinType : int
	{
		defaultCoin = 0,		
	}
	[System.Serializable]
	public class CoinData
	{
		public CoinType Type;
		public GameObject Prefab;
	}
	public CoinData[] Coins;
	public Dictionary<CoinType, List<GameObject>> Pools = new Dictionary<CoinType, List<GameObject>> ();

	public Dictionary<CoinType, List<GameObject>> Curretns = new Dictionary<CoinType, List<GameObject>> ();

	public int InitialPoolCount = 100;

	public GameObject GetCoinPrefab (CoinType type)
	{
		CoinData eD = null;
		foreach (var e in Coins) {
			if (e.Type == type) {
				eD = e;
			}	
		}
		return eD.Prefab;
	}

	void Start ()
	{
        
		// The coroutine adds both dictionary keys before its first yield, then creates one coin
		// per frame.
		StartCoroutine (InitialPoolItems ());
	}

	// Update is called once per frame
	void Update ()
	{

	}

	IEnumerator InitialPoolItems ()
	{
		Pools.Add (CoinType.defaultCoin, new List<GameObject> ());
		Curretns.Add (CoinType.defaultCoin, new List<GameObject> ());
		for (var i = 0; i < InitialPoolCount; i++) {
			PoolItem (CoinType.defaultCoin);

			yield return new WaitForEndOfFrame ();
		}
	}

	public GameObject  EmitCoin (int oid, Vector3 pos = default(Vector3), Transform parent = null)
	{
		CoinType ct;
		// Every oid, including 1, maps to defaultCoin.
		switch (oid) {
		case 1:
			ct = CoinType.defaultCoin;	
			break;
		default:
			ct = CoinType.defaultCoin;	
			break;
		}
        
		GameObject o = GetPooledItem (ct);
		if (parent != null) {
			o.transform.parent = parent;	
		} else {
			o.transform.parent = this.transform;	
		}

		MoveObject mo = o.GetComponent<MoveObject> ();
		mo.posOfx = pos.x;
		mo.posOfy = pos.y;
        
		// When the MoveObject reports itself invisible, OnInVisible hands it back to the idle
		// pool.
		mo.onInvisible = OnInVisible;
        
		mo.Init ();
		mo.Active = true;

		return o;
	}


	public void PoolItem (CoinType type)
	{
		GameObject prefab = GetCoinPrefab (type);
		var localrot = prefab.transform.localRotation;
        
        
		var item = (GameObject)Instantiate (prefab);
		item.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		item.transform.localPosition = new Vector3 (0, 0, 0);
		item.transform.localRotation = localrot;
		Pools [type].Add (item);
	}
    
	public GameObject GetPooledItem (CoinType type)
	{
		// An empty pool grows by one instance on demand, so emitting never waits for the initial
		// fill.
		if (Pools [type].Count == 0) {
			PoolItem (type);
		}
		var item = Pools [type] [0];
		Curretns [type].Add (item);
		Pools [type].Remove (item);
        
		return item;
	}



	public  void OnInVisible (MoveObject mo)
	{
		var res = new List<CoinType> (Curretns.Keys);
		foreach (var key in res) {
			var list = Curretns [key];
			// An object found in no active list is ignored.
			if (list.Contains (mo.gameObject)) {
				backToPool (key, mo);
                
				break;
			}
		}
	}

	private void backToPool (CoinType type, MoveObject mo)
	{
		// Parks the coin at the origin of the pooling position.
		mo.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		mo.transform.localPosition = new Vector3 (0, 0, 0);
        
		Pools [type].Add (mo.gameObject);
		Curretns [type].Remove (mo.gameObject);
	}
}
