/*
 * Plays the negative button sound and runs the popup's no callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagePopUpNoButton : ButtonBase
{
	public override void OnClick()
	{
		base.OnClick();
		SoundManager.RunButtonSE(false);
		MessagePopUpManager.Instance.OnClickNoButton();
	}
}
