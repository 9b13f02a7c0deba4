/*
 * Hides both the option page and the sound settings panel in one click.
 */
using UnityEngine;

public class SoundSettingsMyPageButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		OptionPageManager.Instance.SetPanelVisable (false);
		SoundSettingManager.Instance.SetPanelVisable (false);
	}
}
