using UnityEngine;

public class StaminaEmptyCookieUseButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		SingletonMonoBehaviour<StaminaEmptyPopupManager>.Instance.OnClickCookieButton ();
	}
}
