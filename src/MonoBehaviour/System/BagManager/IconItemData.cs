using UnityEngine;

/// <summary>
/// アイテムの画像(インスペクターで設定)
/// </summary>
[System.Serializable]
public class IconItemData
{
	public DataManager.ItemName Name;
	public Sprite ItemImage;//アイテムの画像
	public Sprite TextImage;//アイテム名の画像
}
