using UnityEngine;

public class TutorialOKButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		SingletonMonoBehaviour<HelpManager>.Instance.SetPanelVisable (false);
		SingletonMonoBehaviour<MyPageManager>.Instance.RunAct ();
	}
}
