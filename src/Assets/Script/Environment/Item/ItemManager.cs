/*
 * Keeps a pool of item instances per type, so emitting an item reuses a parked object instead of
 * instantiating a new one. Each object sits either in Pools, parked under PoolingPosition, or in
 * Curretns while in play. GetPooledItem moves an object into Curretns, and the onInvisible
 * callback set by EmitItem moves it back through OnInVisible. Start must run first, because it
 * adds the dictionary entries for all four types.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemManager : SingletonMonoBehaviour<ItemManager> {
	public enum ItemType{

		candy,
		drink,
		shoes,
		drink_big,
	}

	[System.Serializable]
	public class ItemData{

		public ItemType Type;
		public GameObject Prefab;
	}

	public Dictionary<ItemType, List<GameObject>> Pools = new Dictionary<ItemType, List<GameObject>>();
	public Dictionary<ItemType, List<GameObject>> Curretns = new Dictionary<ItemType, List<GameObject>>();
	public ItemData[] Items;
	public int InitialPoolCount = 10;
	public int InitialCandyPoolCount = 100;

	public GameObject GetItemPrefab(ItemType type)
	{
		// Takes the last entry in Items whose type matches; the type must be present, since the
		// result's Prefab is read directly.
		ItemData ret = null;
		foreach (ItemData value in Items) {
			if (value.Type == type) {
				ret = value;
			}
		}
		return ret.Prefab;
	}

	// Use this for initialization
	void Start () {
		StartCoroutine (InitialPoolItems ());
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The dictionaries are filled before the first yield, so they exist as soon as Start returns.
	/// Pre-spawning is then spread over frames: one drink, one drink_big and one shoes per frame
	/// for 10 frames, then two candies per frame for 100 frames, giving 200 candies with the
	/// defaults.
	/// </summary>
	IEnumerator InitialPoolItems(){

		Pools.Add (ItemType.candy, new List<GameObject> ());
		Pools.Add (ItemType.drink, new List<GameObject> ());
		Pools.Add (ItemType.drink_big, new List<GameObject> ());
		Pools.Add (ItemType.shoes, new List<GameObject> ());

		Curretns.Add (ItemType.candy, new List<GameObject> ());
		Curretns.Add (ItemType.drink, new List<GameObject> ());
		Curretns.Add (ItemType.drink_big, new List<GameObject> ());
		Curretns.Add (ItemType.shoes, new List<GameObject> ());

		for (int i = 0; i < InitialPoolCount; i++) {
			PoolItem (ItemType.drink);
			PoolItem (ItemType.drink_big);
			PoolItem (ItemType.shoes);
			yield return new WaitForEndOfFrame ();
		}

		for (int i = 0; i < InitialCandyPoolCount; i++) {
			PoolItem (ItemType.candy);
			PoolItem (ItemType.candy);
			yield return new WaitForEndOfFrame ();
		}
	}

	public GameObject EmitItem(int oid, Vector3 pos = new Vector3(), Transform parent = null){

		ItemType kind;
		// Pattern item ids map as 1 drink, 2 shoes, 3 candy and 4 drink_big; any other id falls
		// back to candy.
		switch(oid) {
		case 1:
			kind = ItemType.drink;
			break;
		case 2:
			kind = ItemType.shoes;
			break;
		case 3:
			kind = ItemType.candy;
			break;
		case 4:
			kind = ItemType.drink_big;
			break;
		default:
			kind = ItemType.candy;
			break;
		}

		return EmitItem (kind, pos, parent);
	}

	public GameObject EmitItem(ItemType type, Vector3 pos = new Vector3(), Transform parent = null){

		GameObject tmp = GetPooledItem (type);
		// Without a parent, the item is attached under this manager.
		if (parent != null) {
			tmp.transform.parent = parent;
		} else {
			tmp.transform.parent = this.transform;
		}

		MoveObject moveObject = tmp.GetComponent<MoveObject> ();
		moveObject.posOfx = pos.x;
		moveObject.posOfy = pos.y;
		// The return-to-pool callback is attached on every emit, so a reused object reports back
		// to this manager.
		moveObject.onInvisible = OnInVisible;
		moveObject.Init ();

		moveObject.Active = true;
		return tmp;
	}

	public void PoolItem(ItemType type)
	{
		GameObject tmp = GetItemPrefab(type);

		// 回転を保管しておく
		var tmpQuaternion = tmp.transform.localRotation;

		GameObject item = Instantiate (tmp) as GameObject;
		item.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		item.transform.localPosition = new Vector3 (0,0,0);
		// Setting transform.parent keeps the world rotation, so the prefab's local rotation, saved
		// above, is reapplied.
		item.transform.localRotation = tmpQuaternion;
		Pools [type].Add (item);
	}

	public GameObject GetPooledItem(ItemType type)
	{
		// An empty pool grows by one instance on demand, so emitting never runs out.
		if (Pools [type].Count == 0) {
			PoolItem(type);
		}

		GameObject ret = Pools [type] [0];
		Curretns [type].Add (ret);
		Pools [type].Remove (ret);

		return ret;
	}

	public void OnInVisible(MoveObject mo){

		// Keys are copied before the loop. The type whose in-play list holds the object gets it
		// back; an object found in no list is ignored.
		var keys = new List<ItemType>( Curretns.Keys);
		foreach (ItemType key in keys) {
			List<GameObject> currents = Curretns [key];
			if (currents.Contains (mo.gameObject)) {
				backToPool (key, mo);
				break;
			}
		}
	}

	void backToPool(ItemType type, MoveObject mo)
	{
		// The object is reset to the pool anchor at local origin before it moves from Curretns
		// back to Pools.
		mo.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		mo.transform.localPosition = new Vector3 (0,0,0);
		Pools [type].Add (mo.gameObject);
		Curretns [type].Remove (mo.gameObject);
	}
}
