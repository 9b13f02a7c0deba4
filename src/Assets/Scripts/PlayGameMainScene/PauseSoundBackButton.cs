/*
 * Plays a button sound and closes the pause sound settings view.
 */
using UnityEngine;

public class PauseSoundBackButton : ButtonBase
{
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (false);
		PauseSoundManager.Instance.ShowPauseSoundView (false);
	}
}
