/*
 * Plays the button sound, hides the bag panel and then shows the shop panel in its place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BagShopButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();
        SoundManager.RunButtonSE();

        BagManager.Instance.SetPanelVisable(false);
        ShopManager.Instance.SetPanelVisable(true);		
    }
}
