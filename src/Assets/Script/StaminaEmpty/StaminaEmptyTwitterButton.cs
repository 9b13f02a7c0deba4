/*
 * Plays the button sound and hands the click to OnClickTwitterButton.
 */
using UnityEngine;

public class StaminaEmptyTwitterButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		StaminaEmptyPopupManager.Instance.OnClickTwitterButton ();
	}
}
