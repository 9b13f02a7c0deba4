/*
 * Plays the default button sound and closes the bag popup's complete view.
 */
using UnityEngine;

public class BagPopupOKButton : ButtonBase
{
	public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE();
        BagPopupManager.Instance.ShowCompleteViewOff();
    }
}
