/*
 * Holds a numbered part pattern with int-array lists per category, plus setup data pairing name
 * lists with a pattern.
 */
using UnityEngine;
using System.Collections.Generic;

// パターンID
public class PATTERN_DATA
{
	public int patternId;	// パターンID
	public LOADPATTERNDATA patternData;	// パターンデータ
	
	/// <summary>
	/// These four lists stay null after construction; the constructor allocates only patternData.
	/// </summary>
	public List<int[]> enemyList;   // 敵の登場情報
	public List<int[]> obstacleList;   // 障害物の登場情報
	public List<int[]> itemList;       // アイテムの登場情報
	public List<int[]> coinList;       // コインの登場情報

	public PATTERN_DATA()
	{
		patternData = new LOADPATTERNDATA ();
	}
}

// セットアップデータ
public class SETUP_DATA
{
	public List<string> loadPlist;
	public List<string> imgNameList;
	public LOADPATTERNDATA patternData;
}
