/*
 * On click, plays the start sound and checks that at least one heart remains. If so, a play count
 * of zero opens the tutorial panel and any other count starts a run through MyPageManager.RunAct.
 * With no hearts left, the stamina-empty popup is shown instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RunButton : ButtonBase
{
    public override void OnClick()
    {
        base.OnClick();

        SoundManager.Instance.runSe(SoundManager.SE_ID.se_sys_start);

        if (CheckHartOK())
        {
            // On the first play the tutorial opens and no heart is spent here, because RunAct is
            // not called.
            if(DataManager.GetPlayCnt() == 0)
            {
                TutorialManager.Instance.SetPanelVisable(true);
            }
            else
            {
                MyPageManager.Instance.RunAct();
            }
        }
        else
        {
            StaminaEmptyPopupManager.Instance.Show(true);
        }
    }
    

    private bool CheckHartOK()
    {
        bool isOk = true;
        // 体力なければ false
        if (GameManager.Instance.GetHeartNum() <= 0)
        {
            isOk = false;
        }

        
        return isOk;
    }

    private bool CheckTwitter()
    {        
        bool isOk = false;
        // 前回ツイートした時間を取得
        System.DateTime readDate = DataManager.GetTWTime();

        // 経過時間 = 現在時間 - 前回ツイートした時間 
        System.TimeSpan elapsedTime = System.DateTime.Now.Subtract(readDate);

        // 経過時間が１日過ぎた場合
        System.TimeSpan twInterval = new System.TimeSpan(24,0,0);
        if (elapsedTime > twInterval)
        {
            isOk = true;
        }
        
        return isOk;
    }
}
