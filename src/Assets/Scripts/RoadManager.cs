/*
 * Supplies the road pieces that scroll past from one object pool per road type. addRoad turns a
 * part id into a prefab type through the sprite names stored by setup, takes an instance from
 * Pools into Curretns, places it and registers OnInVisible, which later moves it back into Pools.
 * Each frame Update asks PlaySceneManager for more map data while the terminal x is below 15. The
 * dictionary keys are added in InitialPoolRoads before its first yield, so they exist by the time
 * Awake returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Xml.Linq;

public class RoadManager : SingletonMonoBehaviour<RoadManager> {

	[SerializeField]
	public RoadPrefab[] RoadPrefabs;
	public enum RoadPrefabName{Road1, Road2, Road3, Road4}
	[System.Serializable]
	public class RoadPrefab{
		public RoadPrefabName Name;
		public GameObject Prefab;
	}
	public Transform MapObjContainer;
	public Transform HighJumpContainer;
	public Transform DisboardContainer;
	private List<string> RoadSpriteNames = new List<string>();
	public Sprite[] RoadSprites;
	public ObscuredFloat Speed = 0f;
	public List<SlopeRoad> OnMapRoads = new List<SlopeRoad>();
	public int CurrentRoadId = 1;
	public static float DEFAULT_Y = -7.5f;

	public Dictionary <RoadPrefabName, List<SlopeRoad>> Pools = new Dictionary<RoadPrefabName, List<SlopeRoad>>();
	public Dictionary <RoadPrefabName, List<SlopeRoad>> Curretns = new Dictionary<RoadPrefabName, List<SlopeRoad>>();
	public int InitialPoolCount = 10;

	/// <summary>
	/// Compares each entry's enum name (format "G", such as "Road2") with the given string; if
	/// several entries match, the last one wins, and the name must match some entry.
	/// </summary>
	GameObject getRoadPrefab(string name){
		RoadPrefab r = null;
		foreach (RoadPrefab rp in RoadPrefabs) {
			if (rp.Name.ToString ("G") == name) {
				r = rp;
			}
		}
		return r.Prefab;
	}
	GameObject getRoadPrefab(RoadPrefabName name){
		RoadPrefab r = null;
		foreach (RoadPrefab rp in RoadPrefabs) {
			if (rp.Name == name) {
				r = rp;
			}
		}
		return r.Prefab;
	}

	void Awake(){
		// Starts from the stage index that MapData gives for 0, and also redraws any roads already
		// in OnMapRoads.
		setup (MapManager.Instance.MapData.m_SetupData, MapManager.Instance.MapData.GetStageIndex(0));
		StartCoroutine (InitialPoolRoads ());
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		checkTerminal ();
	}

	public Transform LastRoadTransform(){
		return OnMapRoads [OnMapRoads.Count - 1].transform;
	}
	/// <summary>
	/// Appends the sprite names in list order, so part id n later refers to entry n-1.
	/// </summary>
	public void setup(SETUP_DATA setupData, int initId){
		CurrentRoadId = initId;
		for (int i=0; i<setupData.imgNameList.Count ;i++) {
			string rName = setupData.imgNameList [i];
			RoadSpriteNames.Add (rName);
		}

		//背景色を変更
		BackGroundManager.Instance.SetBGSprites(initId);

		//現在のロードの再描写
		for (int i=0; i<OnMapRoads.Count; i++) {
			OnMapRoads [i].SetRoadType (initId);
		}
	}

	public void setupNext(SETUP_DATA setupData, int nextId){
		CurrentRoadId = nextId;

		//背景色を変更
		BackGroundManager.Instance.SetBGSprites(nextId);

		//現在のロードの再描写
		foreach (RoadPrefabName t in System.Enum.GetValues(typeof(RoadPrefabName))){
			// Only active roads in Curretns are retinted; pooled ones get their type when addRoad
			// reuses them.
			foreach (SlopeRoad r in Curretns[t]) {
				r.SetRoadType (nextId);
			}
		}
	}


	public GameObject addRoad(LOADPARTDATA data, int mapid = 0){
		// Part ids are 1-based: partId 3 reads entry 2, and a name such as "Road2_a" yields the
		// prefix "Road2".
		string roadName = RoadSpriteNames [data.partId - 1].Split ('_') [0];
		// A prefix that matches no enum name falls back to Road1.
		RoadPrefabName roadType = RoadPrefabName.Road1;
		//通常タイプの決定
		foreach (RoadPrefabName t in System.Enum.GetValues(typeof(RoadPrefabName))){
			if (roadName == t.ToString("G")) {
				roadType = t;
			}
		}

		GameObject go =GetPooledRoad (roadType);
		go.transform.parent = this.transform;
		go.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
		SlopeRoad sr = go.GetComponent<SlopeRoad> ();
		sr.posOfx = data.pos.x;
		sr.posOfy = data.pos.y;
		sr.MapId = mapid;

		sr.isActive = true;

		// Lets the road report when it becomes invisible, so it can be returned to its pool.
		sr.onInvisible = OnInVisible;
		sr.SetRoadType (CurrentRoadId);

		sr.Init ();
		return go;
	}

	public void addRoad(LOADPATTERNDATA data){
		for(int i = 0; i<data.useNum; i++){
			addRoad (data.oneLoadData[ i ], 0);
		}
	}

	public Vector3 getTerminal(){
		int num = OnMapRoads.Count;
		if (num == 0) {
			// With no roads the terminal is at x = -10, below the 15 threshold in checkTerminal,
			// so map data is requested at once.
			return new Vector3 (-10f, 0f, 0f);
		}
		SlopeRoad sr = OnMapRoads [num - 1];
		return sr.getEndPos ();
	}

	public float getGlobalTerminalX(){
		int num = OnMapRoads.Count;
		if (num == 0) {
			return 0f;
		}
		SlopeRoad sr = OnMapRoads [num - 1];
		return sr.getGlobalEndX ();
	}

	/// <summary>
	/// DEFAULT_Y means no road covers x: the first road whose height differs from it decides,
	/// otherwise DEFAULT_Y is returned.
	/// </summary>
	public float GetY(float x){
		float h = DEFAULT_Y;
		for (int i=0; i<OnMapRoads.Count; i++) {
			SlopeRoad sr = OnMapRoads [i];
			h = sr.getY (x);
			if (DEFAULT_Y != h) {
				break;
			}
		}
		return h;
	}
	public int getId(){
		// -1 means no road matched; the first road that returns another id decides.
		int retId = -1;
		for (int i=0; i<OnMapRoads.Count; i++) {
			SlopeRoad sr = OnMapRoads [i];
			retId = sr.getID ();
			if (retId != -1) {
				break;
			}
		}
		return retId;
	}
	public void checkTerminal(){
		if (getTerminal().x < 15f){
			PlaySceneManager.Instance.CreateMapData();
		} 
	}

	IEnumerator InitialPoolRoads(){
		Pools.Add (RoadPrefabName.Road1, new List<SlopeRoad> ());
		Curretns.Add (RoadPrefabName.Road1, new List<SlopeRoad> ());
		Pools.Add (RoadPrefabName.Road2, new List<SlopeRoad> ());
		Curretns.Add (RoadPrefabName.Road2, new List<SlopeRoad> ());
		Pools.Add (RoadPrefabName.Road3, new List<SlopeRoad> ());
		Curretns.Add (RoadPrefabName.Road3, new List<SlopeRoad> ());
		Pools.Add (RoadPrefabName.Road4, new List<SlopeRoad> ());
		Curretns.Add (RoadPrefabName.Road4, new List<SlopeRoad> ());
		// Creates one instance of each type per pass and spreads the work across frames: with 10
		// passes, 40 roads over 30 end-of-frame waits.
		for(int i=0; i<InitialPoolCount;i++){
			PoolRoad (RoadPrefabName.Road1);
			yield return new WaitForEndOfFrame ();
			PoolRoad (RoadPrefabName.Road2);
			yield return new WaitForEndOfFrame ();
			PoolRoad (RoadPrefabName.Road3);
			yield return new WaitForEndOfFrame ();
			PoolRoad (RoadPrefabName.Road4);
		}
	}

	public void PoolRoad(RoadPrefabName type){
		GameObject p = getRoadPrefab (type);
		// The prefab's local rotation is copied onto the instance after it is reparented under the
		// pooling position.
		Quaternion quaternion = p.transform.localRotation;
		GameObject go = Instantiate (p);
		go.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		go.transform.localPosition = new Vector3 (0f, 0f, 0f);
		go.transform.localRotation = quaternion;
		Pools [type].Add (go.GetComponent<SlopeRoad>());

	}

	public GameObject GetPooledRoad(RoadPrefabName type){
		// An empty pool grows by one instance, so a request never waits for the coroutine.
		if (Pools [type].Count == 0) {
			PoolRoad (type);
		}
		SlopeRoad sr = Pools [type] [0];
		GameObject go = sr.gameObject;
		Curretns [type].Add (sr);
		Pools [type].Remove (sr);
		return go;	
	}

	/// <summary>
	/// Searches each type's active list to find which pool the road belongs to; a road that is in
	/// no list is ignored.
	/// </summary>
	public void OnInVisible(SlopeRoad sr){
		List<RoadPrefabName> keys = new List<RoadPrefabName>( Curretns.Keys);
		foreach (RoadPrefabName type in keys) {
			List<SlopeRoad> l = Curretns [type];
			if (l.Contains (sr)) {
				backToPool (type, sr);
				break;
			}
		}
	}

	void backToPool(RoadPrefabName type, SlopeRoad sr){
		// Reverses GetPooledRoad: deactivates the road, parks it at the pooling position and moves
		// it from Curretns back into Pools.
		sr.isActive = false;
		sr.transform.parent = PlaySceneManager.Instance.PoolingPosition;
		sr.transform.localPosition = new Vector3 ( 0f, 0f,0f);
		Pools [type].Add (sr);
		Curretns [type].Remove (sr);
	}

}
