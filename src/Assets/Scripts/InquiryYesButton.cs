/*
 * Plays the positive button sound and sends the inquiry.
 */
using UnityEngine;
using UnityEngine.UI;

public class InquiryYesButton : ButtonBase
{
	public override void OnClick()
	{
		base.OnClick();
		SoundManager.RunButtonSE(true);
		InquiryManager.Instance.SendInquiryData();
	}
}
