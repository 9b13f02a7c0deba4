using UnityEngine;
using Garvevik;

public class OptionCopyrightButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		// The URL opens 0.5 seconds after the click, not immediately.
		GameManager.Instance.OpenURLWithDelay(URLManager.GetCopyRightURL(), 0.5f);
	}
}
