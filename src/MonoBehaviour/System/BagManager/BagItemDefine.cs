/// <summary>
/// バッグアイテムの定義
/// </summary>
public class BagItemDefine
{
	public DataManager.ItemName Name;//アイテム名
	public string BagItemText;//アイテムの説明文
	public int BagItemPrice;//アイテムの値段(コイン)
	public bool BagItemUsableInBagPage;//バッグ内で使用できるか否か

	/// <summary>
	/// Stores the item name, description, coin price and bag-usability flag exactly as given.
	/// </summary>
	public BagItemDefine (DataManager.ItemName name, string text, int price, bool usableInBagPage)
	{
		Name = name;
		BagItemText = text;
		BagItemPrice = price;
		BagItemUsableInBagPage = usableInBagPage;
	}
}
