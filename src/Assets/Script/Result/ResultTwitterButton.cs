/*
 * Result-screen button that plays the button sound and shares the stored run score through
 * GameManager.
 */
using UnityEngine;

public class ResultTwitterButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE();

        GameManager.Instance.TwitterShare(GameManager.GetSetResultParameter().RunScore);
    }
}
