/*
 * Hides the tutorial panel, calling RunButtonSE with false.
 */
using UnityEngine;

public class TutorialMyPageButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (false);
		TutorialManager.Instance.SetPanelVisable (false);
	}
}
