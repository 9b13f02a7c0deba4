using UnityEngine;

public class StaminaEmptyTwitterButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		SingletonMonoBehaviour<StaminaEmptyPopupManager>.Instance.OnClickTwitterButton ();
	}
}
