/*
 * Closes the sound settings panel, calling RunButtonSE with false rather than the default.
 */
using UnityEngine;

public class SoundSettingsBackButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (false);
		SoundSettingManager.Instance.SetPanelVisable (false);
	
	}
}
