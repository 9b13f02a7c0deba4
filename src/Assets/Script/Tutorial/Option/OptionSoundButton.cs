/*
 * Plays the button sound and shows the sound settings panel.
 */
using UnityEngine;

public class OptionSoundButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (); 
		SoundSettingManager.Instance.SetPanelVisable (true);
	}
}
