/*
 * Exchanges the popup's current item when tapped, then shows either the completion view or an
 * error message.
 */
using UnityEngine;

public class BagPopupExchangeButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE();

		// The close animation starts first, and ShowCompleteView reopens the same panel on
		// success.
		BagPopupManager.Instance.ShowCompleteViewOff();
        if (BagManager.ExchangeBagItem (BagPopupManager.Instance.BagItem.ItemName)) 
		{
			BagPopupManager.Instance.ShowCompleteView ();
            // Refreshes the bag page if it is shown, otherwise the shop page.
            if (BagManager.Instance.Panel.activeInHierarchy)
            {
                BagManager.Instance.RefreshPage();
            }
            else
            {
                ShopManager.Instance.RefreshPage();
            }
		} 
        else 
        {
            MyPageManager.Instance.ShowMessage(Constant.TEXT_EXCHANGE_ITEM_ERROR);
        }
    }
}
