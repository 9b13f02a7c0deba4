/*
 * Closes the stamina-empty popup, calling RunButtonSE with false.
 */
using UnityEngine;

public class StaminaEmptyBackButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (false);
		StaminaEmptyPopupManager.Instance.Show (false);
	}
}
