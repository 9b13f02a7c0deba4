/*
 * Plays the button sound, then opens the achievements view through SocialManager after a delay
 * (0.5 seconds by default). The callback passed to SocialManager sends all missions, and a flag
 * drops repeat clicks while the delay is running.
 */
using UnityEngine;
using System.Collections;
using Garvevik;

public class AchievementButton : ButtonBase
{
    private bool isOpeningAchieve = false;

    public override void OnClick(){
        base.OnClick();
		SoundManager.RunButtonSE ();

        OpenAchieveWithDelay();
    }

    public void OpenAchieveWithDelay(float delay = 0.5f){
        if(isOpeningAchieve){
            return;
        }
        isOpeningAchieve = true;
        StartCoroutine(openAchieveWithDelay(delay));
    }

    IEnumerator openAchieveWithDelay(float delay){
        yield return new WaitForSeconds(delay);
        SocialManager.Instance.ShowAchievementsWithLogin( () => 
        {
            MissionManager.Instance.SendAllMissions ();
        });

        // The flag is cleared as soon as the request has been made, not when the callback runs.
        isOpeningAchieve = false;
    }
}
