using UnityEngine;
using System.Collections.Generic;

// マップに格納してアレするデータ
public class MAP_PATTERN_DATA
{
	public int patternId;	// パターンID
	public int distance;	// 距離
	public List<int[]> pertIdList;	// 起伏
	public List<int[]> enemyList;	// 敵
	public List<int[]> obstacleList;	// 障害物
	public List<int[]> itemList;	// アイテム
	public List<int[]> coinList;    // コイン
}

// マップ別パターン
public class MAP_DATA
{
	public int distance;	// 距離
	public List<int> defaultPatternList;	// 基準パターン
	public List<int> feverPatternList;	// 高速パターン
	public List<int> drinkPatternList;	// ドリンク
}
