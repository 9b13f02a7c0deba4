using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マップパターン(data_map_pattern)から道とマップオブジェクトを並べる
/// </summary>
public class MapManager : SingletonMonoBehaviour<MapManager>
{
	public static int BOARD_INTERVAL = 500;		// 距離看板を置く間隔(m)
	public float BoardSpace = 0.7f;			// 距離看板の文字の間隔

	private MapData mapData;
	/// <summary>
	/// Distance in metres of the next board still to be placed. It grows by BOARD_INTERVAL as each
	/// board goes down.
	/// </summary>
	private int nextBoard = BOARD_INTERVAL;

	public MapData MapData {
		get {
			if (mapData == null) {
				mapData = new MapData ();
			}
			return mapData;
		}
	}

	//スタートオプション表示中はスタートのパターンの道だけを流す
	public void addLoopMap ()
	{
		// Adds pattern 1's road data as a whole, with no enemies, items or coins.
		RoadManager.Instance.addRoad (MapData.GetPatternData (1).patternData);
	}

	public void addMapData (int patternId)
	{
		PATTERN_DATA pattern = MapData.GetPatternData (patternId);
		if (pattern == null) {
			return;
		}
		RoadManager road = RoadManager.Instance;
		// Objects are placed relative to the road end taken before this pattern's tiles are added.
		float startX = road.getTerminal ().x;
		for (int i = 0; i < pattern.patternData.useNum; i++) {
			road.addRoad (pattern.patternData.oneLoadData [i], patternId);
		}

		Transform container = road.MapObjContainer;
		foreach (int[] e in pattern.enemyList) {
			// A first value of 0 marks an empty slot and is skipped.
			if (e [0] != 0) {
				EnemyManager.Instance.EmitEnemy (e [0], position (startX, e), container);
			}
		}
		foreach (int[] item in pattern.itemList) {
			if (item [0] != 0) {
				ItemManager.Instance.EmitItem (item [0], position (startX, item), container);
			}
		}
		foreach (int[] coin in pattern.coinList) {
			if (coin [0] != 0) {
				CoinManager.Instance.EmitCoin (coin [0], position (startX, coin), container);
			}
		}
		addBoards (road.getTerminal ().x);
	}

	Vector3 position (float startX, int[] data)
	{
		// Columns and rows are counted in map tips, e.g. column 3, row 2 with tip size s lands at
		// startX + 3s, 2s.
		return new Vector3 (startX + data [1] * MapData.MAP_TIP_SIZE, data [2] * MapData.MAP_TIP_SIZE, 0f);
	}

	//距離看板(数字1枚ずつとM)を、その距離を走ったときにランナーが来る位置に置く
	void addBoards (float terminalX)
	{
		Player player = Player.Instance;
		Transform container = RoadManager.Instance.DisboardContainer;
		float playerX = container.InverseTransformPoint (player.transform.position).x;
		// Places every board the runner will have passed on reaching terminalX. Example: at 450 m
		// run with 100 m of road ahead, the 500 board goes in and nextBoard becomes 1000.
		while (player.RunDist + (terminalX - playerX) * player.MeterPerUnit >= nextBoard) {
			float x = playerX + (float)((nextBoard - player.RunDist) / player.MeterPerUnit);
			string digits = nextBoard.ToString ();
			for (int i = 0; i < digits.Length; i++) {
				// Each digit's sprite index is its numeric value, and index 10 is the M after the
				// last digit.
				DisBoardManager.Instance.EmitDisBoard (digits [i] - '0', new Vector3 (x + i * BoardSpace, 0.01f, 0f), container);
			}
			DisBoardManager.Instance.EmitDisBoard (10, new Vector3 (x + digits.Length * BoardSpace, 0.01f, 0f), container);
			nextBoard += BOARD_INTERVAL;
		}
	}

	//距離で届いているMAP_DATAのうち、その種類(0:通常 1:フィーバー 2:ボーナス)のパターンをランダムに置く
	public void addRandMapData (double dist, int type)
	{
		List<int> candidates = null;
		foreach (MAP_DATA data in MapData.m_pMapDataList) {
			// Relies on the list being sorted by distance. The last entry in range with a
			// non-empty list for the type wins.
			if (data.distance > dist) {
				break;
			}
			List<int> list = type == 1 ? data.feverPatternList : type == 2 ? data.drinkPatternList : data.defaultPatternList;
			if (list.Count > 0) {
				candidates = list;
			}
		}
		if (candidates == null) {
			return;
		}
		// Int Random.Range excludes the upper bound, so every index is valid.
		addMapData (candidates [Random.Range (0, candidates.Count)]);
	}
}
