/*
 * Plays the button sound and shows the help panel.
 */
using UnityEngine;

public class OptionHelpButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		HelpManager.Instance.SetPanelVisable (true);
	}
}
