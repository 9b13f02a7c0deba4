/*
 * Plain data holders for map loading: coin and item positions, one placed part with its offsets
 * and Unity objects, and a pattern of part placements. The classes hold only public fields and no
 * logic. LOADPATTERNDATA builds its part entries up front, so callers can fill slots directly, and
 * it keeps useNum apart from the array.
 */
using UnityEngine;

public class CoinInfo {
	public Vector2 pos = new Vector2(); // 座標
	public int appearance; // 出現率
}

public class ItemInfo {
	public Vector2 pos = new Vector2(); // 座標
	public int itemId; // アイテムID
}

//------------------------------------------------

// ロードデータ
public class LOADDATAINFO
{
	public Vector2 pos = new Vector2(); // 座標
	public Vector2 posOfs = new Vector2(); // ずれ座標
	public Vector2 collOfs = new Vector2(); // コリジョンずれ座標
	public float angle; // 角度
	public int partId; // パーツNo
	public GameObject loadPart; // ロードパーツ
	public Sprite loadrevPart; // ロードパーツ(左右反転)
};

public class LOADIMGINFO
{
	public Vector2 collOfs = new Vector2();
	public string name;
};

// パーツデータ
public class LOADPARTDATA
{
	public Vector2 pos;		// 座標
	public float angle;		// 角度
	public int partId;		// パーツNo

	public LOADPARTDATA(){
	}
}

// パターンデータ
public class LOADPATTERNDATA
{
	public int useNum;		// 使用数
	/// <summary>
	/// Sixteen separate instances are created here, so every slot is non-null and independent after
	/// construction. The length stays 16 unless the whole array is replaced.
	/// </summary>
	public LOADPARTDATA[] oneLoadData = new LOADPARTDATA[]{ 
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA (),
		new LOADPARTDATA ()
	};

	public LOADPATTERNDATA(){
	}
};
