/*
 * Shop version of a bag item. Init fills the icon, label, price text with the 枚 suffix, price and
 * count. RefreshButton always hides the use button.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShopItem : BagItem {

	public override void Init (DataManager.ItemName name, Sprite icon, Sprite icon_text, string t1, int price, int cnt, bool flg = false)
	{
		ItemName = name;
		Icon.sprite = icon;
		Icon_text.sprite = icon_text;
		Icon.SetNativeSize ();
		Icon_text.SetNativeSize ();
		Text1.text = t1;
		Text2.text = string.Format("{0}枚", price.ToString());
		Price = price;
		CNT = cnt;
		RefreshButton ();
	}

	protected override void RefreshButton ()
	{
		BtnUse.gameObject.SetActive (false);
	}
}
