using UnityEngine;

public class OptionSoundButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (); 
		SingletonMonoBehaviour<SoundSettingManager>.Instance.SetPanelVisable (true);
	}
}
