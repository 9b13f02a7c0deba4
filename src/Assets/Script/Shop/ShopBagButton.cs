/*
 * Plays the button sound, then swaps the shop panel for the bag panel.
 */
using UnityEngine;

public class ShopBagButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		ShopManager.Instance.SetPanelVisable (false);
		BagManager.Instance.SetPanelVisable (true);
	}
}
