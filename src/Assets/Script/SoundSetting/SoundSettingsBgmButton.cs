/*
 * Toggles the BGM flag, applies it to SoundManager and refreshes the buttons to match.
 */
using UnityEngine;

public class SoundSettingsBgmButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		//BGM ON/OFF
		SoundSettingManager.Instance.bgm = !SoundSettingManager.Instance.bgm;
		SoundManager.SetBGMOn (SoundSettingManager.Instance.bgm);
		SoundSettingManager.Instance.RefreshButtons ();
	}
}
