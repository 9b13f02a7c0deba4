/*
 * Plays a button sound and resumes play from the pause popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseResumeButton : ButtonBase
{
	public override void OnClick ()
	{
		base.OnClick ();

		SoundManager.RunButtonSE (true);

		PauseManager.Instance.Resume();
	}
}
