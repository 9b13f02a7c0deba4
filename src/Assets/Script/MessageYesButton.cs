/*
 * Plays the button sound and sends a Yes to the yes/no dialog.
 */
using UnityEngine;

public class MessageYesButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE(  );

        MessageYesNoManager.Instance.OnYesButtonClicked();
    }
}
