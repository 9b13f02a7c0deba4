using UnityEngine;

public class PauseSoundButton : ButtonBase
{
	public override void OnClick ()
	{
		base.OnClick ();

		SoundManager.RunButtonSE (true);

		SingletonMonoBehaviour<PauseSoundManager>.Instance.ShowPauseSoundView (true);
		SingletonMonoBehaviour<PauseSoundManager>.Instance.ResetButtonImages ();

	}
}
