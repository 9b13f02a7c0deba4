/*
 * Plays the button sound and hides the option page panel.
 */
using UnityEngine;

public class OptionMyPageButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		OptionPageManager.Instance.SetPanelVisable (false);
	}
}
