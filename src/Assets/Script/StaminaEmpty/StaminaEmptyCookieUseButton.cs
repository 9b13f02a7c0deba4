/*
 * Hands the click to the popup's cookie handler, which recovers one heart.
 */
using UnityEngine;

public class StaminaEmptyCookieUseButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		StaminaEmptyPopupManager.Instance.OnClickCookieButton ();
	}
}
