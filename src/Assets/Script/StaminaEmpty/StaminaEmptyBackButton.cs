using UnityEngine;

public class StaminaEmptyBackButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (false);
		SingletonMonoBehaviour<StaminaEmptyPopupManager>.Instance.Show (false);
	}
}
