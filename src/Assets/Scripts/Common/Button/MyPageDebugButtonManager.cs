/*
 * Opens the debug popup panel and plays the button sound effect on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyPageDebugButtonManager  : ButtonBase
{
	public override void OnClick()
	{
		base.OnClick();
		DebugPoopupManager.Instance.SetPanelVisable(true);
		SoundManager.RunButtonSE(true);
	}
}
