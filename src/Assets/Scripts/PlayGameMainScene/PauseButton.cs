using UnityEngine;

public class PauseButton : ButtonBase
{
	
	public override void OnClick ()
	{
		base.OnClick ();
		if (SingletonMonoBehaviour<PlaySceneManager>.Instance.GameState != GameState.PLAYGAME_MAIN) {
			return;
		}

		SoundManager.RunButtonSE (false);
		SingletonMonoBehaviour<PauseManager>.Instance.Pause ();
	}
}
