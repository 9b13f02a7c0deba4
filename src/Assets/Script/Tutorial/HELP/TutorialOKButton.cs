/*
 * Closes the help panel and then calls MyPageManager.RunAct.
 */
using UnityEngine;

public class TutorialOKButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		HelpManager.Instance.SetPanelVisable (false);
		MyPageManager.Instance.RunAct ();
	}
}
