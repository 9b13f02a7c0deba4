/*
 * Drives the main menu scene. Start plays the menu music, initializes DataManager and fills the
 * info panel with the best score, best distance and next missions. Each frame, Update refreshes
 * the heart timer and icons, shows the scroll arrows that match the scroll position, and updates
 * the coin text when the stored count changes. It also handles Escape by closing the top-most open
 * panel or popup, or going to the title scene when nothing is open. Heart use and item recovery go
 * through GameManager and then redraw the hearts, and RunAct starts a run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MyPageManager : SingletonMonoBehaviour<MyPageManager>
{
	public Text Minute;
	public Text Second;
	public Text CoinNum;

	public GameObject Arrow1;
	public GameObject Arrow2;

	public ScrollRect ScrollRect;
	public float scrollRectPositionValue;

    public GameObject[] HPHart;
    public Text Text_HartTimeMinute;
    public Text Text_HartTimeSecond;

    public Text Text_UserCoin;

    public Text Text_Info_BestScore;
    public Text Text_Info_BestDistance;
    public Text Text_Info_NextMission1;
    public Text Text_Info_NextMission2;

    public GameObject Info_NextMission1;
    public GameObject Info_NextMission2;

    private Time startTime;

    /// <summary>
    /// The -1 sentinels make the first comparisons differ, so the texts are written once at the
    /// start; seconds are clamped to 0 and so never match -1.
    /// </summary>
    private int currentSeconds = -1;
    private int currentHertCount = -1;
    private long showCoinCount = -1;

	public GameObject Prefab_MessageCanvas;

    public Sprite Icon_Hart_On;
    public Sprite Icon_Hart_Off;

    void Awake()
    {
    }

    void Start()
	{
        SoundManager.Instance.PlayBGM(SoundManager.BGM_ID.menu);

        DataManager.Init ();
        UpdateInfoPanel ();
	}

   void Update()
    {
        UpdateHeart();

		// At 0.1 or less only Arrow2 shows, at 0.9 or more only Arrow1 shows, and in between both
		// show; for example, 0.95 hides Arrow2.
		scrollRectPositionValue = ScrollRect.horizontalNormalizedPosition;
		if (scrollRectPositionValue > 0.1f && scrollRectPositionValue < 0.9f) {
			Arrow1.SetActive (true);
			Arrow2.SetActive (true);
		} else if (scrollRectPositionValue >= 0.9f) {
			Arrow1.SetActive (true);
			Arrow2.SetActive (false);
		} else {
			Arrow1.SetActive (false);
			Arrow2.SetActive (true);
		}

        // The coin text is rewritten only when the stored count differs from the one last shown.
        if(showCoinCount != DataManager.GetUserCoin())
        {
            showCoinCount = DataManager.GetUserCoin();
            Text_UserCoin.text = showCoinCount.ToString();
        }

        // Ignored during a scene transition. The branches are checked in priority order and only
        // the first match acts: message canvas, then shop or bag (closing their popup first if its
        // mask is up), the option subpages before the option page itself, then yes/no, stamina,
        // item-use and tutorial. With nothing open, it loads the title scene.
        if (Input.GetKeyUp(KeyCode.Escape) && !SceneTrasitionManager.Instance.InTransition)
        {
            // The button sound plays for every handled Escape press, including the one that leaves
            // for the title.
            SoundManager.RunButtonSE (false);
            if (MessageCanvasManager.Instance.Panel2.activeInHierarchy)
            {
                MessageCanvasManager.Instance.Exit();
            }
            else if (ShopManager.Instance.Panel.activeInHierarchy)
            {
                if (BagPopupManager.Instance.Mask.activeInHierarchy)
                {
                    BagPopupManager.Instance.AndroidBackButton();
                }
                else
                {
                    ShopManager.Instance.SetPanelVisable(false);
                }
            }
            else if (BagManager.Instance.Panel.activeInHierarchy)
            {
                if (BagPopupManager.Instance.Mask.activeInHierarchy)
                {
                    BagPopupManager.Instance.AndroidBackButton();
                }
                else
                {
                    BagManager.Instance.SetPanelVisable(false);
                }
            }
            else if (OptionPageManager.Instance.Panel.activeInHierarchy)
            {
                if(SoundSettingManager.Instance.Panel.activeInHierarchy)
                {
                    SoundSettingManager.Instance.SetPanelVisable(false);
                }
                else if(HelpManager.Instance.Panel.activeInHierarchy)
                {
                    HelpManager.Instance.SetPanelVisable(false);
                }
                else if(InquiryManager.Instance.Panel.activeInHierarchy)
                {
                    InquiryManager.Instance.ShowInquiryView(false);
                }
                else
                {
                    OptionPageManager.Instance.SetPanelVisable(false);
                }
                
            }
            else if (MessageYesNoManager.Instance.Panel.activeInHierarchy)
            {
                MessageYesNoManager.Instance.ShowExchangeInquiryView(string.Empty, false);
            }
            else if (StaminaEmptyPopupManager.Instance.Panel.activeInHierarchy)
            {
                StaminaEmptyPopupManager.Instance.Show(false);
            }
            else if(ItemUsePopUp.Instance.Panel.activeInHierarchy)
            {
                ItemUsePopUp.Instance.Show(false,false);
            }
            else if (TutorialManager.Instance.Panel.activeInHierarchy)
            {
                TutorialManager.Instance.SetPanelVisable(false);
            }
            else
            {
                SceneTrasitionManager.Instance.LoadScene(SceneTrasitionManager.SceneName.TitleScene);
            }
        }
    }

	/// <summary>
	/// Spends a heart in GameManager and redraws the timer and icons right away.
	/// </summary>
	public void UseHeart()
	{
		GameManager.Instance.UseHeart ();
		UpdateHeart ();
	}

    public bool IsHeartFull()
    {
        return GameManager.Instance.IsHeartFull();	
    }

    /// <summary>
    /// Adds one heart and consumes a Cookie item; RecoverAllHeartByItem below fills all hearts and
    /// consumes a CookieBox instead.
    /// </summary>
    public void RecoverOneHeartByItem()
    {
        GameManager.Instance.RecoverHeart(1);
        DataManager.UseItem(DataManager.ItemName.Cookie);
        UpdateHeart();
    }

    public void RecoverAllHeartByItem()
    {
        GameManager.Instance.RecoverAllHeart();
        DataManager.UseItem(DataManager.ItemName.CookieBox);
        UpdateHeart();
    }

    /// <summary>
    /// Reads the remaining recovery seconds, clamps negative values to 0 and writes them as minutes
    /// and seconds. It then repaints the icons so that index i is on when heartCount &gt; i; with 3
    /// hearts and 5 icons, icons 0 to 2 are on and 3 to 4 are off.
    /// </summary>
    public void UpdateHeart()
    {
        int seconds = GameManager.Instance.GetHeartRemainSec();
        if(seconds < 0)
        {
            seconds = 0;
        }

        // Returns when the remaining seconds have not changed since the last call, so the heart
        // count is not read again within the same second.
        if(currentSeconds == seconds){
            return;
        }

        currentSeconds = seconds;

        // For example, 125 seconds gives "02" and "05".
        Text_HartTimeMinute.text = (seconds/60).ToString("00");
        Text_HartTimeSecond.text = (seconds%60).ToString("00");

        int heartCount = GameManager.Instance.GetHeartNum();
        // The icons are repainted only when the count differs from the last one drawn.
        if(currentHertCount == heartCount){
            return;
        }

        currentHertCount = heartCount;
        for(int i=0; i<HPHart.Length; i++)
        {
            if(heartCount > i)
            {
                HPHart[i].GetComponent<Image>().sprite = Icon_Hart_On;
            }
            else
            {
                HPHart[i].GetComponent<Image>().sprite = Icon_Hart_Off;
            }
        }
    }

    void RepeatingUpdateTimeSecond()
    {
        UpdateHeart();
    }

    /// <summary>
    /// Called only from Start, so these texts show the data as it was when the scene began.
    /// </summary>
    void UpdateInfoPanel()
    {
        Text_Info_BestScore.text = string.Format("{0}",DataManager.GetRunBestScore().ToString());
        // The distance gets an "M" suffix, so 1200 becomes "1200M".
        Text_Info_BestDistance.text = string.Format("{0}M",DataManager.GetRunBestDistance().ToString());
        Text_Info_NextMission1.text = MissionManager.Instance.GetNextMissionTitleDistance();
        Text_Info_NextMission2.text = MissionManager.Instance.GetNextMissionTitleScore();
    }

    /// <summary>
    /// Plays the window-open sound, then shows msg in the message canvas.
    /// </summary>
    public void ShowMessage(string msg)
    {
        SoundManager.Instance.runSe(SoundManager.SE_ID.se_result_window_open);
        MessageCanvasManager.Instance.ShowMessage(msg);
    }

    /// <summary>
    /// Fades out the music with 1.5f, spends a heart and then loads the play scene; RunButton calls
    /// this only when at least one heart remains.
    /// </summary>
    public void RunAct()
    {
	    SoundManager.Instance.fadeOutBGM(1.5f);
        MyPageManager.Instance.UseHeart();
        SceneTrasitionManager.Instance.LoadScene(SceneTrasitionManager.SceneName.PlayScene);
    }
}
