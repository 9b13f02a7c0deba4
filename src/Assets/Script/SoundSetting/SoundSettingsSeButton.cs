using UnityEngine;

public class SoundSettingsSeButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();

		SingletonMonoBehaviour<SoundSettingManager>.Instance.se = !SingletonMonoBehaviour<SoundSettingManager>.Instance.se;
		SoundManager.SetSEOn (SingletonMonoBehaviour<SoundSettingManager>.Instance.se);
		SingletonMonoBehaviour<SoundSettingManager>.Instance.RefreshButtons ();
	}
}
