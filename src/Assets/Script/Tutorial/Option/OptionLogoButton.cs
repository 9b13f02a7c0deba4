/*
 * Opens URLManager.URL_DORTEDOR after a 0.5 s delay and clears its mission in the same click.
 */
using UnityEngine;
using Garvevik;

public class OptionLogoButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		GameManager.Instance.OpenURLWithDelay (URLManager.URL_DORTEDOR, 0.5f);
		MissionManager.Instance.ClearMission (MissionManager.MissionID.jp_co_dortedor_otome_dortedor);
	}
}
