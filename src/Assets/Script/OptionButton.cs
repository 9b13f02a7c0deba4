/*
 * Plays the button sound and opens the option panel through OptionPageManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OptionButton : ButtonBase
{
	
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE();

        OptionPageManager.Instance.SetPanelVisable(true);
    }

}
