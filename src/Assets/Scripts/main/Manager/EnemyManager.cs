/*
 * Pools the four enemy types and emits them at a given or default position. Idle instances live in
 * Pools under the pooling position and emitted ones in Curretns. OnInVisible, registered as each
 * MoveObject's callback, moves them back. Start adds all four keys before the first yield of the
 * fill coroutine; after that GetPooledItem can always return an instance, creating one when a pool
 * is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyManager : SingletonMonoBehaviour<EnemyManager>
{
	//enums
	public enum EnemyType : int
	{
		enemy_01 = 0,
		enemy_02 = 1,
		enemy_03 = 2,
		enemy_04 = 3,
	}
	[System.Serializable]
	public class EnemyData
	{
		public EnemyType Type;
		public GameObject Prefab;
	}
	public EnemyData[] Enemys;
	public Transform EmitPos;
	public Dictionary<EnemyType, List<GameObject>> Pools = new Dictionary<EnemyType, List<GameObject>> ();

	public Dictionary<EnemyType, List<GameObject>> Curretns = new Dictionary<EnemyType, List<GameObject>> ();

	public int InitialPoolCount = 5;

	public GameObject GetEnemyPrefab (EnemyType type)
	{
		EnemyData eD = null;
		foreach (var e in Enemys) {
			if (e.Type == type) {
				eD = e;
			}	
		}
		return eD.Prefab;
	}

	void Start ()
	{
        
		StartCoroutine (InitialPoolItems ());
	}

	// Update is called once per frame
	void Update ()
	{

	}

	IEnumerator InitialPoolItems ()
	{
		Pools.Add (EnemyType.enemy_01, new List<GameObject> ());
		Curretns.Add (EnemyType.enemy_01, new List<GameObject> ());
		Pools.Add (EnemyType.enemy_02, new List<GameObject> ());
		Curretns.Add (EnemyType.enemy_02, new List<GameObject> ());
		Pools.Add (EnemyType.enemy_03, new List<GameObject> ());
		Curretns.Add (EnemyType.enemy_03, new List<GameObject> ());
		Pools.Add (EnemyType.enemy_04, new List<GameObject> ());
		Curretns.Add (EnemyType.enemy_04, new List<GameObject> ());
		// Fills five rounds of four types at one per frame, which takes 20 frames for the default
		// count.
		for (var i = 0; i < InitialPoolCount; i++) {
			PoolItem (EnemyType.enemy_01);
            
			yield return new WaitForEndOfFrame ();
			PoolItem (EnemyType.enemy_02);
            
			yield return new WaitForEndOfFrame ();
			PoolItem (EnemyType.enemy_03);
            
			yield return new WaitForEndOfFrame ();
			PoolItem (EnemyType.enemy_04);
            
			yield return new WaitForEndOfFrame ();
		}
	}

	public GameObject  EmitEnemy (int eid, Vector3 pos = default(Vector3), Transform parent = null)
	{
		EnemyType et;
		// eid is one-based: 1–4 select enemy_01 to enemy_04, and 0 or any other value falls back
		// to enemy_01.
		switch (eid) {
		case 1:
			et = EnemyType.enemy_01;	
			break;
		case 2:
			et = EnemyType.enemy_02;	
			break;
		case 3:
			et = EnemyType.enemy_03;	
			break;
		case 4:
			et = EnemyType.enemy_04;	
			break;
		default:
			et = EnemyType.enemy_01;	
			break;
		}
		// A pos of (0,0,0) means not given, so EmitPos is used instead.
		if (pos == default(Vector3)) {
			pos = EmitPos.position;
		}
		GameObject prefab = GetEnemyPrefab (et);
		var localrot = prefab.transform.localRotation;
		GameObject o = GetPooledItem (et);
		if (parent != null) {
			o.transform.parent = parent;	
		} else {
			o.transform.parent = this.transform;	
		}
		// Restores the prefab rotation, which the knock-away spin may have changed.
		o.transform.localRotation = localrot;
		MoveObject mo = o.GetComponent<MoveObject> ();

		mo.posOfx = pos.x;
		mo.posOfy = pos.y;
		// Of the three emitters here, only this one sets ground before Init.
		mo.ground = true;
        
		mo.onInvisible = OnInVisible;
        
		mo.Init ();
		mo.Active = true;

		return o;
	}


	public void PoolItem (EnemyType type)
	{
		GameObject prefab = GetEnemyPrefab (type);
		var localrot = prefab.transform.localRotation;
        
        
		var item = (GameObject)Instantiate (prefab);
		item.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		item.transform.localPosition = new Vector3 (0, 0, 0);
		item.transform.localRotation = localrot;
		Pools [type].Add (item);
	}
    
	public GameObject GetPooledItem (EnemyType type)
	{
		// If the pool is empty, one extra instance is created on the spot.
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
		// Searches each type's active list; an object in none of them is left where it is.
		var res = new List<EnemyType> (Curretns.Keys);
		foreach (var key in res) {
			var list = Curretns [key];
			if (list.Contains (mo.gameObject)) {
				backToPool (key, mo);
                
				break;
			}
		}
	}

	private void backToPool (EnemyType type, MoveObject mo)
	{
		// Returns the object to the pooling position's origin; its rotation and physics state stay
		// as they were until the next emit.
		mo.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		mo.transform.localPosition = new Vector3 (0, 0, 0);
        
		Pools [type].Add (mo.gameObject);
		Curretns [type].Remove (mo.gameObject);
	}
}
