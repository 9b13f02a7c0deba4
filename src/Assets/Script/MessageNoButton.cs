/*
 * Plays the button sound with false passed and sends a No to the yes/no dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MessageNoButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE (false);

        MessageYesNoManager.Instance.OnNoButtonClicked();
    }
}
