/*
 * Starts a SocialManager login. On a successful callback, it redoes the option page layout and
 * sends all missions.
 */
using UnityEngine;
using Garvevik;

public class OptionGameServiceButton : ButtonBase {
	
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();

		SingletonMonoBehaviour<SocialManager>
		.Instance.
			Login (delegate(bool flg) {
				if (flg) {
					OptionPageManager.Instance.SetLayout ();
					MissionManager.Instance.SendAllMissions ();
				}
				
			});
		return; 
	}
}
