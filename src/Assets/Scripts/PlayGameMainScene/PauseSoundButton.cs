/*
 * Opens the pause sound settings view and refreshes its icons to the current settings.
 */
using UnityEngine;

public class PauseSoundButton : ButtonBase
{
	public override void OnClick ()
	{
		base.OnClick ();

		SoundManager.RunButtonSE (true);

		PauseSoundManager.Instance.ShowPauseSoundView (true);
		PauseSoundManager.Instance.ResetButtonImages ();

	}
}
