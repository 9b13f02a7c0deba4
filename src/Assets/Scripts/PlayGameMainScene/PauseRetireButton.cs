/*
 * Plays a button sound and retires from the run through the pause popup.
 */
using UnityEngine;

public class PauseRetireButton : ButtonBase
{
	
	public override void OnClick ()
	{
		base.OnClick ();

		SoundManager.RunButtonSE (false);

		PauseManager.Instance.Retire();
	}
}
