/*
 * Plays the positive button sound and runs the popup's yes callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagePopUpYesButton : ButtonBase
{
	public override void OnClick()
	{
		base.OnClick();
		SoundManager.RunButtonSE(true);
		MessagePopUpManager.Instance.OnClickYesButton();
	}
}
