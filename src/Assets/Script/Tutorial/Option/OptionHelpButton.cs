using UnityEngine;

public class OptionHelpButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		SingletonMonoBehaviour<HelpManager>.Instance.SetPanelVisable (true);
	}
}
