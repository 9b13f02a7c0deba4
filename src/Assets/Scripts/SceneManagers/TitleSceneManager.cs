/*
 * Runs the title screen: Update waits until no scene transition is in progress, then runs one-time
 * setup (single touch, title music, a voice clip, a title popup ad). From then on, Escape closes
 * the inquiry view, closes an open message, or asks whether to quit. ToMyPageScene asks the
 * transition manager to load the my-page scene.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Title scene manager.
/// </summary>
public class TitleSceneManager : SingletonMonoBehaviour<TitleSceneManager>
{
    private bool HasStarted;

    void Start()
    {

    }

    void Init()
    {
        Input.multiTouchEnabled = false;
        SoundManager.Instance.PlayBGM(SoundManager.BGM_ID.title);

        SoundManager.Instance.runSe(SoundManager.VOICE_ID.VOICE_play_0008);
        OmotenashiManager.SetTitlePopupAd();
    }

    void Update()
    {
        // HasStarted makes setup run only once, on the first frame with no transition in progress,
        // rather than in Start.
        if (!HasStarted && !SceneTrasitionManager.Instance.InTransition)
        {
            HasStarted = true;
            Init();
        }

        // ESCキー有効
        if (Input.GetKeyUp(KeyCode.Escape) && !SceneTrasitionManager.Instance.InTransition){
            SoundManager.RunButtonSE(false);
            // Escape closes only the first open layer it finds, checking the inquiry view first,
            // so one press never both closes a popup and asks to quit.
            if (InquiryManager.Instance.Open){
                // お問い合わせ表示中
                InquiryManager.Instance.ShowInquiryView(false);
            } 
            else if (MessagePopUpManager.Instance.Open){
                // メッセージ表示中
                MessagePopUpManager.Instance.HideMessage();
			} else {
                // ゲーム中断
                MessagePopUpManager.Instance.ShowMessage("ゲームを終了しますか？", OnClickExitYesButton, OnClickExitNobutton);
            }
        }
    }

    /// <summary>
    /// ゲーム中断
    /// </summary>
    void OnClickExitYesButton()
    {
        Application.Quit();
    }

    /// <summary>
    /// ゲーム中断
    /// </summary>
    void OnClickExitNobutton()
    {
        MessagePopUpManager.Instance.HideMessage();
    }

    /// <summary>
    /// 次のページに遷移　マイページ
    /// </summary>
    public void ToMyPageScene()
    {
        SceneTrasitionManager.Instance.LoadScene(SceneTrasitionManager.SceneName.MyPageScene);
    }
}
