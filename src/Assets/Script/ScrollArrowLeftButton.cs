/*
 * Plays the button sound and scrolls left through the ScrollController singleton.
 */
using UnityEngine;

public class ScrollArrowLeftButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
		SoundManager.RunButtonSE ();
        ScrollController.Instance.OnLeftButton();
    }
}
