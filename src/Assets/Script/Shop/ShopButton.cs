/*
 * Plays the button sound and opens the shop panel on click.
 */
using UnityEngine;

public class ShopButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		ShopManager.Instance.SetPanelVisable (true);
	}
}
