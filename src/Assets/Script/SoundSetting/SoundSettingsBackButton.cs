using UnityEngine;

public class SoundSettingsBackButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (false);
		SingletonMonoBehaviour<SoundSettingManager>.Instance.SetPanelVisable (false);
	
	}
}
