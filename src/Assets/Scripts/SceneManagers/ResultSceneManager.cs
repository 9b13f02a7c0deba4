/*
 * Closes a run on the result screen. Start reads the run's ResultParameter from GameManager and
 * passes its values to DataManager. It then adds the run's coins to the user's coins and has
 * MissionManager update and send missions. Last, it plays the jingle and starts
 * ShowMovingNumbersHelper coroutines for the score, coin and distance texts, the last with an M
 * suffix. Update returns to the my-page scene on Escape unless a scene transition is running.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Result scene manager. プレイの結果を記録し、スコア・コイン・距離を表示する
/// </summary>
public class ResultSceneManager : SingletonMonoBehaviour<ResultSceneManager>
{
    public Text Text_Score;
    public Text Text_Coin;
    public Text Text_Distance;
    public float NumberSpeed = 0.02f;

    void Start()
    {
        GameManager.ResultParameter result = GameManager.GetSetResultParameter();

        // 記録を保存
        DataManager.SetRunBestScore(result.RunScore);
        DataManager.SetRunTotalScore(result.RunScore);
        DataManager.SetRunBestDistance(result.RunDistance);
        DataManager.SetRunTotalJumpCnt(result.RunJumpCnt);
        DataManager.SetRunTotalMaxJumpCnt(result.RunMaxJumpCnt);
        DataManager.SetRunTotalMaxSpeedCnt(result.RunMaxSpeedCnt);
        DataManager.SetRunTotalHitEnemyCnt(result.RunHitEnemyCnt);
        // Passes 1 when the run ended in a fall and 0 otherwise.
        DataManager.SetRunTotalFallCnt(result.IsRunFall ? 1 : 0);
        DataManager.SetPlayCntUp();

        // 獲得したコインを所持コインに加える
        DataManager.SetUserCoin(DataManager.GetUserCoin() + result.RunCoin);

        // Runs after the records are stored, because SendAllMissions reads the best distance and
        // score back from DataManager.
        MissionManager.Instance.SendAllMissions();

        SoundManager.Instance.runSe(SoundManager.SE_ID.se_result_jingle);
        StartCoroutine(ShowMovingNumbersHelper.ShowNubmer(Text_Score, "{0}", result.RunScore, NumberSpeed));
        StartCoroutine(ShowMovingNumbersHelper.ShowNubmer(Text_Coin, "{0}", result.RunCoin, NumberSpeed));
        StartCoroutine(ShowMovingNumbersHelper.ShowNubmer(Text_Distance, "{0}M", result.RunDistance, NumberSpeed));
    }

    void Update()
    {
        // ESCキー有効
        if (Input.GetKeyUp(KeyCode.Escape) && !SceneTrasitionManager.Instance.InTransition)
        {
            SoundManager.RunButtonSE(false);
            ToMyPageScene();
        }
    }

    /// <summary>
    /// マイページに戻る
    /// </summary>
    public void ToMyPageScene()
    {
        SceneTrasitionManager.Instance.LoadScene(SceneTrasitionManager.SceneName.MyPageScene);
    }
}
