/*
 * Plays the button sound and opens the bag panel through BagManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BagButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE();

        BagManager.Instance.SetPanelVisable(true);
    }
}
