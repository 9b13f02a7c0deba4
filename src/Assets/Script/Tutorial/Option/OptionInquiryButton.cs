/*
 * Plays the button sound and shows the inquiry view.
 */
using UnityEngine;

public class OptionInquiryButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		InquiryManager.Instance.ShowInquiryView (true);
	}
}
