/*
 * Plays the button sound, then opens the leaderboard through SocialManager after a delay (0.5
 * seconds by default). The callback passed to SocialManager sends all missions, and a flag drops
 * repeat clicks while the delay is running.
 */
using UnityEngine;
using System.Collections;
using Garvevik;

public class RankButton : ButtonBase
{
    private bool isOpeningRank = false;
    public override void OnClick(){
        base.OnClick();
		SoundManager.RunButtonSE ();

        OpenRankWithDelay();
    }

    public void OpenRankWithDelay(float delay = 0.5f){
        if(isOpeningRank){
            return;
        }
        isOpeningRank = true;
        StartCoroutine(openRankWithDelay(delay));
    }

    IEnumerator openRankWithDelay(float delay){
        yield return new WaitForSeconds(delay);
        SocialManager.Instance.ShowLeaderBoardWithLogin( () => 
        {
            MissionManager.Instance.SendAllMissions ();
        });

        // The flag is cleared as soon as the request has been made, not when the callback runs.
        isOpeningRank = false;
    }
}
