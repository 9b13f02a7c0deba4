/*
 * Plays the button sound and closes both the option panel and the help panel together.
 */
using UnityEngine;

public class HelpMyPageButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE();

        OptionPageManager.Instance.SetPanelVisable(false);
        HelpManager.Instance.SetPanelVisable(false);
    }
}
