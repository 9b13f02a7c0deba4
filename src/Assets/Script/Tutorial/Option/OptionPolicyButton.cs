/*
 * Opens URLManager.GetKiyakuURL() through GameManager after a 0.5 s delay.
 */
using UnityEngine;

public class OptionPolicyButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		GameManager.Instance.OpenURLWithDelay(URLManager.GetKiyakuURL(), 0.5f);
	}
}
