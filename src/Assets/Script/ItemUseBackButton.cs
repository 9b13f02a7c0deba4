/*
 * Plays the button sound with false and closes the item-use popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ItemUseBackButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE(false);
        ItemUsePopUp.Instance.Show(false,false);
    }
}
