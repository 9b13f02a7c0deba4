/*
 * Pools distance-board objects, one kind for each digit 0 to 9 plus a Meter board, and emits them
 * at requested positions. Idle instances sit in Pools under the pooling position. Emitted ones
 * move to Curretns until their MoveObject reports them invisible, when OnInVisible returns them.
 * Start fills every pool over several frames. All eleven keys are added before the first yield, so
 * a pool exists for every type once Start has run, and GetPooledItem tops up an empty pool on
 * demand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DisBoardManager : SingletonMonoBehaviour<DisBoardManager> {

	//enums
	public enum DisBoardType : int
	{
		Zero = 0,
		One,
		Two,
		Three,
		Four,
		Five, 
		Six, 
		Seven, 
		Eight, 
		Nine, 
		Meter,
	}
	[System.Serializable]
	public class DisBoardData
	{
		public DisBoardType Type;
		public GameObject Prefab;
	}
	public DisBoardData[] DisBoards;
	public Transform EmitPos;
	/// <summary>
	/// Idle instances for each type; item 0 is always the next one emitted.
	/// </summary>
	public Dictionary<DisBoardType,List<GameObject>> Pools =new Dictionary<DisBoardType, List<GameObject>>();

	/// <summary>
	/// Instances currently emitted, for each type; objects move between this and Pools as they are
	/// emitted and returned.
	/// </summary>
	public Dictionary<DisBoardType,List<GameObject>> Curretns =new Dictionary<DisBoardType, List<GameObject>>();

	public int InitialPoolCount=5;

	/// <summary>
	/// Scans every entry, so if a type appears more than once, the last matching entry's prefab
	/// wins.
	/// </summary>
	public GameObject GetDisBoardPrefab(DisBoardType type){
		DisBoardData eD =null;
		foreach (var e in DisBoards) {
			if (e.Type == type) {
				eD = e;
			}	
		}
		return eD.Prefab;
	}
	void Start () {
        
		StartCoroutine (InitialPoolItems ());
	}
	
	// Update is called once per frame
	void Update () {
        
	}

	IEnumerator InitialPoolItems(){
		Pools.Add (DisBoardType.Zero, new List<GameObject>());
		Curretns.Add (DisBoardType.Zero,  new List<GameObject>());
        Pools.Add (DisBoardType.One, new List<GameObject>());
        Curretns.Add (DisBoardType.One,  new List<GameObject>());
        Pools.Add (DisBoardType.Two, new List<GameObject>());
        Curretns.Add (DisBoardType.Two,  new List<GameObject>());
        Pools.Add (DisBoardType.Three, new List<GameObject>());
        Curretns.Add (DisBoardType.Three,  new List<GameObject>());
        Pools.Add (DisBoardType.Four, new List<GameObject>());
        Curretns.Add (DisBoardType.Four,  new List<GameObject>());
        Pools.Add (DisBoardType.Five, new List<GameObject>());
        Curretns.Add (DisBoardType.Five,  new List<GameObject>());
        Pools.Add (DisBoardType.Six, new List<GameObject>());
        Curretns.Add (DisBoardType.Six,  new List<GameObject>());
        Pools.Add (DisBoardType.Seven, new List<GameObject>());
        Curretns.Add (DisBoardType.Seven,  new List<GameObject>());
        Pools.Add (DisBoardType.Eight, new List<GameObject>());
        Curretns.Add (DisBoardType.Eight,  new List<GameObject>());
        Pools.Add (DisBoardType.Nine, new List<GameObject>());
        Curretns.Add (DisBoardType.Nine,  new List<GameObject>());
        Pools.Add (DisBoardType.Meter, new List<GameObject>());
        Curretns.Add (DisBoardType.Meter,  new List<GameObject>());
        // Each round adds one board of each of the eleven types and waits a frame after each one.
        // With InitialPoolCount 5 the fill takes 55 frames and ends with five boards of each type.
        for (var i = 0; i < InitialPoolCount; i++) {
			PoolItem (DisBoardType.Zero);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.One);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.Two);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.Three);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.Four);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.Five);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.Six);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.Seven);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.Eight);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.Nine);
            yield return new WaitForEndOfFrame();
            PoolItem (DisBoardType.Meter);
            yield return new WaitForEndOfFrame();
		}
	}


	/// <summary>
	/// Maps num 0–9 to the matching digit board, and 10 or any other value to Meter; for example,
	/// 12 gives Meter.
	/// </summary>
	public GameObject EmitDisBoard(int num, Vector3 pos=default(Vector3),Transform parent=null){
		DisBoardType et;
		switch(num){
        case 0:
            et = DisBoardType.Zero;
            break;
        case 1:
            et = DisBoardType.One;
            break;
        case 2:
            et = DisBoardType.Two;
            break;
        case 3:
            et = DisBoardType.Three;
            break;
        case 4:
            et = DisBoardType.Four;
            break;
        case 5:
            et = DisBoardType.Five;
            break;
        case 6:
            et = DisBoardType.Six;
            break;
        case 7:
            et = DisBoardType.Seven;
            break;
        case 8:
            et = DisBoardType.Eight;
            break;
        case 9:
            et = DisBoardType.Nine;
            break;
        case 10:
            et = DisBoardType.Meter;
            break;
        default:
            et = DisBoardType.Meter;
            break;
		}
		// A pos of exactly (0,0,0) counts as not given and is replaced by EmitPos, so this
		// parameter cannot place a board at the world origin.
		if (pos == default(Vector3)) {
			pos = EmitPos.position;
		}
		GameObject o=GetPooledItem(et);
		if (parent != null) {
			o.transform.parent =parent;	
		} else {
			o.transform.parent = this.transform;
		}
		// Resets rotation to the prefab's, since backToPool leaves whatever spin the board had.
		var localrot = GetDisBoardPrefab (et).transform.localRotation;
		o.transform.localRotation = localrot;
		MoveObject mo = o.GetComponent<MoveObject> ();

		// Only x and y are passed on; the z of pos is dropped.
		mo.posOfx = pos.x;
		mo.posOfy = pos.y;
        
		mo.onInvisible = OnInVisible;
        
		// Init runs after the callback and position are set, and only then is the object made
		// Active.
		mo.Init ();
		mo.Active = true;
        
		return o;
	}

	public void PoolItem(DisBoardType type){
		GameObject prefab = GetDisBoardPrefab (type);
		var localrot = prefab.transform.localRotation;
        
      
		var item = (GameObject)Instantiate (prefab);
		// New items are parked at the pooling position's origin with the prefab's own local
		// rotation.
		item.transform.parent =PlaySceneManager.Instance.PoolingPosition;
		item.transform.localPosition = new Vector3 (0, 0, 0);
		item.transform.localRotation = localrot;
		Pools [type].Add (item);
	}
    
	public  GameObject  GetPooledItem(DisBoardType type){
		if (Pools [type].Count == 0) {
			PoolItem (type);
		}
		var item = Pools [type] [0];
		Curretns [type].Add (item);
		Pools [type].Remove (item);
        
		return item;
	}



	public  void OnInVisible(MoveObject mo)
	{
		// Copies the keys into a list before searching; the first type whose active list holds the
		// object gets it back.
		var res = new List<DisBoardType> (Curretns.Keys);
		foreach (var key in res) {
			var list = Curretns [key];
			if (list.Contains (mo.gameObject)) {
				backToPool (key,mo);
                
				break;
			}
		}
	}

	private void backToPool(DisBoardType type ,MoveObject mo)
	{
		// Reparents the board to the pooling position and resets its local position; rotation is
		// left as it was.
		mo.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		mo.transform.localPosition = new Vector3 (0, 0, 0);
        
		Pools [type].Add (mo.gameObject);
		Curretns [type].Remove (mo.gameObject);
	}
}
