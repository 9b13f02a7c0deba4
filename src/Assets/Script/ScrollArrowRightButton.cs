/*
 * Plays the button sound and scrolls right through the ScrollController singleton.
 */
using UnityEngine;

public class ScrollArrowRightButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
		SoundManager.RunButtonSE ();
		ScrollController.Instance.OnRightButton();
    }
}
