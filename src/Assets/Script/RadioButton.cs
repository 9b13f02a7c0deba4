/*
 * Switches the background music between the menu and title tracks on each click. Because the flag
 * starts true, the first click plays the title track; no button sound is played.
 */
using UnityEngine;

public class RadioButton : ButtonBase
{
    private bool isBgmMenu = true;
    public override void OnClick()
    {
        base.OnClick();
        isBgmMenu = !isBgmMenu;
        if( isBgmMenu )
        {
            SoundManager.Instance.PlayBGM( SoundManager.BGM_ID.menu );
        }
        else
        {
            SoundManager.Instance.PlayBGM( SoundManager.BGM_ID.title );
        }
    }
}
