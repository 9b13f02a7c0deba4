/*
 * Runs the debug UI for the play and my-page scenes, but Awake destroys its own GameObject as soon
 * as the object wakes. When a new scene loads, OnLevelWasLoaded compares the active scene name
 * with the last one handled and calls ReInitDebug, which decides whether the debug button and
 * canvas are shown. While the panel is active, Update refreshes the heart, coin and revive labels
 * every frame. DebugCommand turns string commands from UI buttons into writes through GameManager,
 * DataManager and PlaySceneManager, using amounts picked from the dropdowns. The dev window
 * rebuilds a list of saved stats and mission states as prefab cells each time it is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DebugPoopupManager : SingletonMonoBehaviour<DebugPoopupManager>{


    public GameObject Panel;
    public GameObject DevDebugWindow;
    public GameObject Prefab_DebugRecordCell;
    public GameObject Content;
    public Button DebugButton;

    /// <summary>
    /// Both flags are set only by ReInitDebug; isPlayScene also gates updateReviveData, so
    /// PlaySceneManager is read only when the play scene was the last one loaded.
    /// </summary>
    public bool IsDebugMode;
    public bool isPlayScene;

    public Dropdown HeartCountDropDown;
    public Dropdown CoinCountDropDown;
    public Dropdown RevivewCountDropDown;
    public Dropdown PlayCountDorpDown;
    public Dropdown TotalScoreDown;

    public Text HeartCountText;
    public Text CoinText;
    public Text ReviveCountText;

    /// <summary>
    /// Name of the last scene passed to ReInitDebug, so re-initialisation happens once per change
    /// of active scene and not on every load callback.
    /// </summary>
    private string lastScene = string.Empty;

    /// <summary>
    /// Owns the cells created by AddRecord; Init destroys every one of them and clears the list
    /// before adding new cells, so reopening the dev window does not duplicate rows.
    /// </summary>
    private List<GameObject> RecordList = new List<GameObject>();

    private void Awake()
    {
        // ゲーム廃止のため廃止
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Resets to a hidden state first, then chooses by exact scene name: "PlayScene" turns debug
    /// mode on but leaves the canvas hidden, "MyPageScene" turns it on and shows the canvas, and
    /// any other name leaves everything hidden.
    /// </summary>
    public void ReInitDebug(string scene_name)
    {
        IsDebugMode = false;
        // IsDebugMode is cleared just before this call, so DisableDebugMode hides the debug button
        // as well as the canvas.
        DisableDebugMode();

        if(scene_name.Equals("PlayScene"))
        {
            isPlayScene = true;
            IsDebugMode = true;
        }
        else if(scene_name.Equals("MyPageScene"))
        {
            isPlayScene = false;
            IsDebugMode = true;
        }
        else
        {
            isPlayScene = false;
        }

        // The play scene ends here with IsDebugMode true and isPlayScene true, so this branch is
        // skipped and nothing is shown.
        if(!isPlayScene && IsDebugMode)
        {
            EnableDebugMode();
        }
    }

    public void EnableDebugMode()
    {
        // デバッグボタンとキャンバスを有効化する
        DebugButton.gameObject.SetActive(IsDebugMode);
        // Passing true lets GetComponentInChildren find the canvas even while it is inactive,
        // which it is after DisableDebugMode.
        GetComponentInChildren<Canvas>(true).gameObject.SetActive(IsDebugMode);
    }

    public void DisableDebugMode()
    {
        // デバッグボタンの表示を切り替えてキャンパスを無効にする
        DebugButton.gameObject.SetActive(IsDebugMode);
        GetComponentInChildren<Canvas>(true).gameObject.SetActive(false);
    }

    /// <summary>
    /// Only "0" has an action, which hides the panel; any other name is only logged.
    /// </summary>
    public void OnClick(string btnName)
    {
        Debug.Log(btnName + " is OnClick.");
        switch(btnName)
        {
            case "0" :
                SetPanelVisable(false);
                break;
        }
    }

    public void SetPanelVisable(bool flg)
    {
        Panel.SetActive(flg);
    }

    /// <summary>
    /// Unity load callback; the level index is ignored and the active scene's name is used instead.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if (!lastScene.Equals(currentScene.name))
        {
            lastScene = currentScene.name;
            ReInitDebug(currentScene.name);
        }
    }

    /// <summary>
    /// activeInHierarchy is also false while the parent canvas is inactive, so no refresh happens
    /// while the debug UI is hidden.
    /// </summary>
    void Update()
    {
        // デバッグ画面が表示されてる時はデータを更新する
        if (Panel.activeInHierarchy)
        {
            updateHeartData();
            updateCoinData();
            updateReviveData();
        }
    }

    /// <summary>
    /// Builds the dev window rows in order: saved run stats, a blank separator row, a mission
    /// header showing cleared/capacity, then one row per mission with its state.
    /// </summary>
    private void Init()
    {
        //DEVデバッグ内のレコードを削除
        foreach (GameObject record in RecordList)
        {
            GameObject.DestroyObject(record);
        }
        RecordList.Clear();

        AddRecord(Constant.KEY_PLAY_CNT, DataManager.GetPlayCnt().ToString());
        AddRecord(Constant.KEY_RUN_TOTAL_SCORE, DataManager.GetRunTotalScore().ToString());
        AddRecord(Constant.KEY_RUN_BEST_SCORE, DataManager.GetRunBestScore().ToString());
        AddRecord(Constant.KEY_RUN_BEST_DISTANCE, DataManager.GetRunBestDistance().ToString());
        AddRecord(Constant.KEY_RUN_TOTAL_JUMP_CNT, DataManager.GetRunTotalJumpCnt().ToString());
        AddRecord(Constant.KEY_RUN_TOTAL_MAX_JUMP_CNT, DataManager.GetRunTotalMaxJumpCnt().ToString());
        AddRecord(Constant.KEY_RUN_TOTAL_MAX_SPEED_CNT, DataManager.GetRunTotalMaxSpeedCnt().ToString());
        AddRecord(Constant.KEY_RUN_TOTAL_HIT_ENEMY_CNT, DataManager.GetRunTotalHitEnemyCnt().ToString());
        AddRecord(Constant.KEY_RUN_TOTAL_FALL_CNT, DataManager.GetRunTotalFallCnt().ToString());
        // Empty key and value give a blank separator row between the stats and the missions.
        AddRecord(string.Empty, string.Empty);
        AddRecord("----------- 実績 ------------",
                  MissionManager.Instance.GetMissionClearCnt().ToString() + "/" + MissionManager.Instance.GetMissionCapacity().ToString());
        foreach(MissionManager.MISSION_DATA mission_i in MissionManager.Instance.s_aMissionData)
        {
            // The row label drops the first 20 characters of the save key; a key shorter than 20
            // characters makes Substring throw and stops the rest of the list.
            string key = mission_i.SaveDataKey.Substring(20);
            string value = MissionManager.Instance.GetMissionState(mission_i.SaveDataKey).ToString();
            AddRecord(key, value);
        }
    }

    /// <summary>
    /// Instantiates a cell, fills it through DebugRecordObject.Init, parents it under Content and
    /// records it in RecordList for later removal.
    /// </summary>
    private void AddRecord(string k, string v)
    {
        Debug.Log("aaaa k = " + k + "    v = " + v);
        GameObject obj = Instantiate(Prefab_DebugRecordCell, Vector3.zero, Quaternion.identity) as GameObject;

        obj.GetComponent<DebugRecordObject>().Init(k, v);
        obj.transform.SetParent(Content.transform);
        // SetParent keeps the world transform by default, which can change the cell's local scale,
        // so the scale is reset to 1 after parenting.
        obj.transform.localScale = Vector3.one;

        RecordList.Add(obj);
    }

    //---------------------------------
    // デバッグ機能
    //---------------------------------

    // DEV専用
    public void ShowDebugDevWindow()
    {
        Init();
        DevDebugWindow.gameObject.SetActive(true);
    }

    public void ResetAllAchievements()
    {
        Garvevik.SocialManager.Instance.RestAllAchievements();
    }

    public void HideDebugDevWindow()
    {
        DevDebugWindow.gameObject.SetActive(false);
    }

    public void ShowDebugWindow()
    {
        // Goes through the singleton Instance rather than this, so it acts on whichever object
        // Instance returns.
        DebugPoopupManager.Instance.SetPanelVisable(true);
    }

    public void CloseDebugWindow()
    {
        DebugPoopupManager.Instance.SetPanelVisable(false);
    }

    /// <summary>
    /// Commands come from UI buttons as fixed strings; amounts for SET and ADD come from the
    /// matching dropdown at the moment of the call, and unknown strings do nothing.
    /// </summary>
    public void DebugCommand(string value)
    {
        switch(value)
        {
            // LIFE
            case "LIFE.FULL":
                setHeart(Constant.USER_HEART_MAX);
                break;
            case "LIFE.CLEAR":
                GameManager.Instance.ClearHeart();
                break;
            // COIN
            case "COIN.SET":
                // SET replaces the current coins with the dropdown amount: with index 3 selected
                // the user ends with exactly 50 coins.
                setCoin(getCoinCount());
                break;
            case "COIN.ADD":
                addCoin(getCoinCount());
                break;
            case "COIN.CLEAR":
                DataManager.SetUserCoin(0);
                break;
            case "COIN.UNLIMITED":
                // int.MaxValue is passed through the long coin setter.
                DataManager.SetUserCoin(int.MaxValue);
                break;
            //--
            case "REVIVE.SET":
                setReviveCount(getReviveCount());
                break;
            case "REVIVE.ADD":
                addReviveCount(getReviveCount());
                break;
            case "REVIVE.CLEAR":
                PlaySceneManager.Instance.ReviveCount = 0;
                break;
            case "REVIVE.UNLIMITED":
                // 10000 is above the 1000 threshold in updateReviveData, so the label shows ∞.
                PlaySceneManager.Instance.ReviveCount = 10000;
                break;
            case "PLAY.CNT":
                // The dropdown value is passed to SetPlayCntUp as the count.
                setPlayCount(getPlayCount());
                break;
            case "PLAY.RESETCNT":
                setPlayCount(0);
                break;
            case "TOTALSCORE":
                setTotalScore(getTotalScore());
                break;
            case "TOTALSCOREReset":
                setTotalScore(0);
                break;
        }
    }


    // HEART
    private int getHeartCount()
    {
        // Maps dropdown index 0, 1, 2 to 1, 5, 10 hearts; any other index gives 0.
        int ret;
        switch(HeartCountDropDown.value)
        {
            case 0:
                ret = 1;
                break;
            case 1:
                ret = 5;
                break;
            case 2:
                ret = 10;
                break;
            default:
                ret = 0;
                break;
        }
        return ret;
    }

    private void updateHeartData()
    {
        int heart = GameManager.Instance.GetHeartNum();
        // Any count above 1000 is shown as ∞, so large values written by debug commands read as
        // unlimited.
        HeartCountText.text = string.Format("現在のハート:{0}", (heart > 1000 ? "∞" : heart.ToString()));
    }

    private void setHeart(int val)
    {
        GameManager.Instance.SetHeart(val);
    }

    private void addHeart(int val)
    {
        GameManager.Instance.AddHeart(val);
    }

    // COIN
    private void updateCoinData()
    {
        CoinText.text = string.Format("現在コイン:{0}", DataManager.GetUserCoin());
    }

    /// <summary>
    /// Maps dropdown indexes 0 to 8 to coin amounts from 1 up to 1,000,000 (index 8); any other
    /// index gives 0.
    /// </summary>
    private long getCoinCount()
    {
        long ret;
        switch(CoinCountDropDown.value)
        {
            case 0:
                ret = 1L;
                break;
            case 1:
                ret = 5L;
                break;
            case 2:
                ret = 10L;
                break;
            case 3:
                ret = 50L;
                break;
            case 4:
                ret = 100L;
                break;
            case 5:
                ret = 1000L;
                break;
            case 6:
                ret = 5000L;
                break;
            case 7:
                ret = 10000L;
                break;
            case 8:
                ret = 1000000L;
                break;
            default:
                ret = 0;
                break;
        }
        return ret;
    }

    private void setCoin(long val)
    {
        DataManager.SetUserCoin(val);
    }

    private void addCoin(long val)
    {
        // Addition is done in long: 1,000,000 current plus index 8 gives 2,000,000 written back.
        long coin = DataManager.GetUserCoin() + val;
        DataManager.SetUserCoin(coin);
    }

    // RIVIVE
    private int getReviveCount()
    {
        // Same index mapping as the heart dropdown: 0, 1, 2 give 1, 5, 10 revives, anything else
        // 0.
        int ret;
        switch(RevivewCountDropDown.value)
        {
            case 0:
                ret = 1;
                break;
            case 1:
                ret = 5;
                break;
            case 2:
                ret = 10;
                break;
            default:
                ret = 0;
                break;
        }
        return ret;
    }

    private void updateReviveData()
    {
        if (isPlayScene)
        {
            int rivive = PlaySceneManager.Instance.ReviveCount;
            // As with hearts, counts above 1000 show as ∞.
            ReviveCountText.text = string.Format("現在復活:{0}", (rivive > 1000 ? "∞" : rivive.ToString()));
        }
    }

    private void setReviveCount(int val)
    {
        PlaySceneManager.Instance.ReviveCount = val;
    }

    private void addReviveCount(int val)
    {
        // Adds to the play scene's revive count, so REVIVE.ADD with index 1 on a count of 3 gives
        // 8.
        PlaySceneManager.Instance.ReviveCount += val;
    }

    // PLAYCOUNT
    private int getPlayCount()
    {
        int ret;
        // Index n from 0 to 9 gives 10n + 9, for example index 4 gives 49; other indexes give 0.
        switch(PlayCountDorpDown.value)
        {
            case 0:
                ret = 9;
                break;
            case 1:
                ret = 19;
                break;
            case 2:
                ret = 29;
                break;
            case 3:
                ret = 39;
                break;
            case 4:
                ret = 49;
                break;
            case 5:
                ret = 59;
                break;
            case 6:
                ret = 69;
                break;
            case 7:
                ret = 79;
                break;
            case 8:
                ret = 89;
                break;
            case 9:
                ret = 99;
                break;
            default:
                ret = 0;
                break;
        }
        return ret;
    }

    private void setPlayCount(int val)
    {
        DataManager.SetPlayCntUp(val);
    }

    // TOTALSCORE
    private int getTotalScore()
    {
        int ret;
        // Index n from 0 to 9 gives 10000n + 9999, for example index 2 gives 29999; other indexes
        // give 0.
        switch(TotalScoreDown.value)
        {
            case 0:
                ret = 9999;
                break;
            case 1:
                ret = 19999;
                break;
            case 2:
                ret = 29999;
                break;
            case 3:
                ret = 39999;
                break;
            case 4:
                ret = 49999;
                break;
            case 5:
                ret = 59999;
                break;
            case 6:
                ret = 69999;
                break;
            case 7:
                ret = 79999;
                break;
            case 8:
                ret = 89999;
                break;
            case 9:
                ret = 99999;
                break;
            default:
                ret = 0;
                break;
        }
        return ret;
    }

    private void setTotalScore(int val)
    {
        DataManager.SetRunTotalScoreToDebug(val);
    }
}
