/*
 * Result-screen button that plays the button sound, then returns to the my page.
 */
using UnityEngine;

public class ResultMyPageButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE();

        ResultSceneManager.Instance.ToMyPageScene();
    }
}
