/*
 * Plays the negative button sound and closes the inquiry view.
 */
using UnityEngine;
using UnityEngine.UI;

public class InquiryNoButton : ButtonBase
{
	public override void OnClick()
	{
		base.OnClick();
		SoundManager.RunButtonSE(false);
		InquiryManager.Instance.ShowInquiryView(false);
	}
}
