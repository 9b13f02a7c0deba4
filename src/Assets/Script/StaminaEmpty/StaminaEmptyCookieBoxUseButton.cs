using UnityEngine;

public class StaminaEmptyCookieBoxUseButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		SingletonMonoBehaviour<StaminaEmptyPopupManager>.Instance.OnClickCookieBoxButton ();
	}
}
