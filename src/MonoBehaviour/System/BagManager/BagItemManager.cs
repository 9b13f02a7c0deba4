/*
 * Holds the fixed list of bag item definitions and looks one up by item name. GetBagItemDefintById
 * returns the first entry whose Name matches, or null when none does, as List.Find does.
 */
using System.Collections.Generic;

/// <summary>
/// すべてのバッグアイテムの定義
/// </summary>
public class BagItemManager
{
	//クッキーとクッキーボックスはバッグで、それ以外はプレイ開始時に使う
	public static readonly List<BagItemDefine> BagItemDefineList = new List<BagItemDefine> {
		new BagItemDefine (DataManager.ItemName.Cookie, "体力を一つ回復する", 100, true),
		new BagItemDefine (DataManager.ItemName.CookieBox, "体力を全回復する", 400, true),
		new BagItemDefine (DataManager.ItemName.Drink, "プレイ中に一度復活できる", 300, false),
		new BagItemDefine (DataManager.ItemName.Hachimaki, "スタートダッシュできる", 200, false),
		new BagItemDefine (DataManager.ItemName.Energy, "スコアが1.5倍になる", 250, false),
	};

	/// <summary>
	/// アイテム名から定義を返す
	/// </summary>
	public static BagItemDefine GetBagItemDefintById (DataManager.ItemName name)
	{
		return BagItemDefineList.Find (def => def.Name == name);
	}
}
