/*
 * Opens the pause popup on click, but only during the main play state.
 */
using UnityEngine;

public class PauseButton : ButtonBase
{
	
	public override void OnClick ()
	{
		base.OnClick ();
		if (PlaySceneManager.Instance.GameState != GameState.PLAYGAME_MAIN) {
			return;
		}

		SoundManager.RunButtonSE (false);
		PauseManager.Instance.Pause ();
	}
}
