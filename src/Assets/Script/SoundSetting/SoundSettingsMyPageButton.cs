using UnityEngine;

public class SoundSettingsMyPageButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		SingletonMonoBehaviour<OptionPageManager>.Instance.SetPanelVisable (false);
		SingletonMonoBehaviour<SoundSettingManager>.Instance.SetPanelVisable (false);
	}
}
