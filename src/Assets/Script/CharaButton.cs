/*
 * On tap, stops any playing sound effect first and then plays a random MyPage voice; no button
 * sound is played.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharaButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();  
        SoundManager.Instance.StopSE ();
        SoundManager.Instance.runRandomVoice(SoundManager.VoiceType.MyPage);
    }
}
