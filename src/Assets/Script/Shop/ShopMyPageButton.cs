/*
 * Plays the button sound and hides the shop panel on click.
 */
using UnityEngine;

public class ShopMyPageButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		ShopManager.Instance.SetPanelVisable (false);
	}
}
