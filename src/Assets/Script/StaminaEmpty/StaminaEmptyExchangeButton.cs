/*
 * Closes the stamina-empty popup and opens the shop panel in its place.
 */
using UnityEngine;

public class StaminaEmptyExchangeButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		StaminaEmptyPopupManager.Instance.Show (false);
		ShopManager.Instance.SetPanelVisable (true);
	}
}
