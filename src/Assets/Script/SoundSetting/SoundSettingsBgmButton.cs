using UnityEngine;

public class SoundSettingsBgmButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		//BGM ON/OFF
		SingletonMonoBehaviour<SoundSettingManager>.Instance.bgm = !SingletonMonoBehaviour<SoundSettingManager>.Instance.bgm;
		SoundManager.SetBGMOn (SingletonMonoBehaviour<SoundSettingManager>.Instance.bgm);
		SingletonMonoBehaviour<SoundSettingManager>.Instance.RefreshButtons ();
	}
}
