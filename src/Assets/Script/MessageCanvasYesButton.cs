/*
 * Plays the button sound, then closes the message canvas view with an empty message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MessageCanvasYesButton : ButtonBase
{

    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE();

        MessageCanvasManager.Instance.ShowInquiryView(string.Empty, false);
    }
}
