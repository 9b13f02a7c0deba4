using UnityEngine;

public class OptionInquiryButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		SingletonMonoBehaviour<InquiryManager>.Instance.ShowInquiryView (true);
	}
}
