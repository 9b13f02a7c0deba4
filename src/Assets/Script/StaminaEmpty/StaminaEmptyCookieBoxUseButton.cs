/*
 * Hands the click to the popup's cookie-box handler, which refills every heart.
 */
using UnityEngine;

public class StaminaEmptyCookieBoxUseButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		StaminaEmptyPopupManager.Instance.OnClickCookieBoxButton ();
	}
}
