/*
 * Plays the button sound with false and hides the help panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HelpBackButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE(false);
        HelpManager.Instance.SetPanelVisable(false);
    }
}
