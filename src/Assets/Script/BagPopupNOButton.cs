/*
 * Plays the button sound with false and closes the bag popup's complete view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BagPopupNOButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE(false);
        BagPopupManager.Instance.ShowCompleteViewOff();
    }
}
