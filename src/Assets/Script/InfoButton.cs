/*
 * Plays the button sound and toggles the InfoPanelManager on this object's parent.
 */
using UnityEngine;

public class InfoButton : ButtonBase
{

    public override void OnClick(){
        base.OnClick();
        SoundManager.RunButtonSE ();
        transform.parent.GetComponent<InfoPanelManager> ().PanelShow ();
    }

}
