/*
 * Shows the bag popup's exchange inquiry for the ShopItem found on this button's parent object.
 */
using UnityEngine;

public class ShopItemExchange : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		SingletonMonoBehaviour<BagPopupManager>
		.Instance.
			ShowExchangeInquiryView(transform.parent.GetComponent<ShopItem> (), true);
	}
}
