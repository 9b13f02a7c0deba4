/*
 * Toggles the sound-effect flag, applies it to SoundManager and refreshes the buttons to match.
 */
using UnityEngine;

public class SoundSettingsSeButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();

		SoundSettingManager.Instance.se = !SoundSettingManager.Instance.se;
		SoundManager.SetSEOn (SoundSettingManager.Instance.se);
		SoundSettingManager.Instance.RefreshButtons ();
	}
}
