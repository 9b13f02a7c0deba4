/*
 * Drives the play scene as a state machine that judgeGameState advances every frame. INIT starts
 * the music, INIT_PLAYER starts the "ready" popup, and STARTPOP waits until OnPopUpEnd moves to
 * MAIN. In MAIN, onMain adds a new map section each time the run distance passes ChangeMapBgCount.
 * A drop or empty stamina switches to GAMEOVER and then either revives back to MAIN or freezes
 * time for the game-over animation. OnGameOverAnimationEnd then leads to onNextScene, which hands
 * the results to GameManager and loads the result scene. Escape and loss of focus drive pausing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaySceneManager : SingletonMonoBehaviour<PlaySceneManager>
{
	/// <summary>
	/// Number of revives left; each revive lowers it by one, and a revive happens only while it is
	/// above zero and Retired is false.
	/// </summary>
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt ReviveCount = 0;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool StartDashFlg = false;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool ScoreUpFlg = false;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool Retired = false;

	/// <summary>
	/// When set, the next CreateMapData in MAIN passes 1 instead of 0 to addRandMapData and clears
	/// the flag.
	/// </summary>
	private bool isFever;
	//ループ中かどうかのフラグ
	public bool isStartLoop;

	public GameState GameState;

	public Transform PoolingPosition;
	public RectTransform PoolingUIPosition;

	private void Awake()
	{
		GameState = GameState.PLAYGAME_INIT;
		ChangeMapBgCount = MapData.MAP_CHANGE_DIST;
	}

	// Use this for initialization
	void Start ()
	{
		// Start runs before the first Update, so the state is still INIT and this call takes the
		// addLoopMap branch.
		CreateMapData();
		StartOptionManager.Instance.Show();
	}

	public void CreateMapData()
	{
		//1-5エリアはランダムの道を用意
		if (this.GameState == GameState.PLAYGAME_MAIN)
		{
			if (isFever)
			{
				MapManager.Instance.addRandMapData(Player.Instance.RunDist,1);
				isFever = false;
			}else {
				//初期最後の道はランダムに作る
				MapManager.Instance.addRandMapData(Player.Instance.RunDist,0);
			}
		}
		else
		{
			MapManager.Instance.addLoopMap();
		}
	}

	/// <summary>
	/// Run distance that triggers the next map section; it starts at MAP_CHANGE_DIST and grows by
	/// that amount each time it is passed.
	/// </summary>
	public double ChangeMapBgCount;

	// Update is called once per frame
	void Update()
	{
		
		judgeGameState ();
		
		// While paused, Escape closes the sound panel if it is open, otherwise it resumes; when
		// not paused, it pauses. It is ignored during a scene transition.
		if((UnityEngine.Input.GetKeyUp (KeyCode.Escape)) && !SceneTrasitionManager.Instance.InTransition){
			if(PauseManager.Instance.inOpen){
				if(PauseSoundManager.Instance.Panel.activeInHierarchy){
					SoundManager.RunButtonSE(false);
					PauseSoundManager.Instance.ShowPauseSoundView(false);
				} else {
					SoundManager.RunButtonSE(true);
					PauseManager.Instance.Resume();
				}
    		} else {
				SoundManager.RunButtonSE(false);
				PauseManager.Instance.Pause();
    		}
		}
	}

	void OnApplicationFocus(bool focus){
		if (focus) {
		} else {
			// Regaining focus does nothing, so play stays paused until resumed.
			PauseManager.Instance.Pause();
		}
	}

	/// <summary>
	/// ゲームの状態を管理する関数をまとめている
	/// </summary>
	private void judgeGameState ()
	{
		//暗転中はreturn
		if(SceneTrasitionManager.Instance.InTransition){
			return;
		}
		switch (this.GameState) {
		case GameState.PLAYGAME_INIT:
			{
				SoundManager.Instance.PlayBGM(SoundManager.BGM_ID.run);
				// INIT lasts one frame.
				this.GameState = GameState.PLAYGAME_INIT_PLAYER;
				break;
			}
		case GameState.PLAYGAME_INIT_PLAYER:
			{
				//プレイヤーの初期化が終わったら
				this.GameState = GameState.PLAYGAME_STARTPOP;
				// The state has already moved to STARTPOP, so later frames do nothing and the
				// popup coroutine starts only once.
				StartCoroutine(showPopUp());
				break;
			}
		case GameState.PLAYGAME_STARTPOP:
			{
				break;
			}
		case GameState.PLAYGAME_MAIN:
			{
				onMain ();
				break;
			}
		case GameState.PLAYGAME_GAMEOVER:
			{
				onGameOver ();
				break;
			}
		case GameState.PLAYGAME_NEXTSCENE:
			{
				onNextScene ();
				break;
			}
		case GameState.PLAYGAME_END:
			{
				break;
			}
		default:
			{
				break;
			}
		}

	}

	IEnumerator showPopUp(){
		yield return new WaitForSeconds(1f);
		ReadyGo.Instance.ExecuteAnimation();
	}

	/// <summary>
	/// Ends the start popup: it adds map data, enters MAIN, closes the start options and sets
	/// isStartLoop so that onMain watches for road id 0.
	/// </summary>
	public void OnPopUpEnd(){
		// ゲームの初期化
		MapManager.Instance.addMapData(1);

		this.GameState = GameState.PLAYGAME_MAIN;
		StartOptionManager.Instance.ExecuteCloseAnimation();
		isStartLoop = true;
		if(StartDashFlg){
			Player.Instance.StartDash();
		}
	}

	private void onMain ()
	{
		if(isStartLoop){
			int roadId = RoadManager.Instance.getId();
			if(roadId == 0){
				isStartLoop = false;
			}
		}
		// With D = MAP_CHANGE_DIST, the first step fires once RunDist exceeds D and the next once
		// it exceeds 2D; at most one step runs per frame.
		if(ChangeMapBgCount < Player.Instance.RunDist){
			SoundManager.Instance.runSe(SoundManager.SE_ID.se_run_bg_change);

			ChangeMapBgCount += MapData.MAP_CHANGE_DIST;
			//普通のマップ作る(ここでランダムで生成)
				MapManager.Instance.addRandMapData(Player.Instance.RunDist,2);
            // Stage index 1 holds the next stage: its setup goes to RoadManager, it is copied to
            // index 0, and then index 1 advances, wrapping to 1 after MAP_AREA_NUM.
            SETUP_DATA nextData = MapManager.Instance.MapData.createSetupData(MapManager.Instance.MapData.GetStageIndex(1));
            RoadManager.Instance.setupNext(nextData, MapManager.Instance.MapData.GetStageIndex(1));
            MapManager.Instance.MapData.SetStageIndex(0,MapManager.Instance.MapData.GetStageIndex(1));
            MapManager.Instance.MapData.AddStageIndex(1,1);
            if(MapManager.Instance.MapData.GetStageIndex(1) > MapData.MAP_AREA_NUM){
				MapManager.Instance.MapData.SetStageIndex(1,1);
			}
		}
	}

	public void OnPlayerDrop(){
		// GAMEOVER is set first so that onMain and OnTap stop acting; a revive from a drop uses a
		// jump.
		this.GameState = GameState.PLAYGAME_GAMEOVER;
		//reviveが残っている場合
		if(ReviveCount > 0 && !Retired){
			OnRevive(true);
		}else {
			StartCoroutine(gameOver());
		}
	}

	/// <summary>
	/// Whether to revive is decided later, in OnPlayerDownAnimationEnd, once the down animation
	/// ends.
	/// </summary>
	public void OnStaminaEmpty()
	{
		this.GameState = GameState.PLAYGAME_GAMEOVER;
		Player.Instance.ExecuteDownAnimation();
		StaminaManager.Instance.OnGameOver();
	}

	private void onGameOver()
	{
	}

	public void OnPlayerDownAnimationEnd()
	{
		//reviveが残っている場合
		if(ReviveCount > 0 && !Retired){
			// A revive after stamina runs out uses a dash instead of a jump.
			OnRevive(false);
		}else {
			StartCoroutine(gameOver());
		}
	}

	IEnumerator gameOver(){
		// The death sound plays only for empty stamina, not for a drop.
		if(StaminaManager.Instance.Stamina <= 0){
			SoundManager.Instance.runSe(SoundManager.SE_ID.se_run_die);
		}

		yield return new WaitForSeconds(0.5f);

		// The wait above uses scaled time, so it finishes before time is frozen here; onNextScene
		// sets timeScale back to 1.
		Time.timeScale = 0f;
		GameOver.Instance.ExecuteAnimation();
		PlaySceneBagItemManager.Instance.SetAllOff();
		SoundManager.Instance.StopBGM();

		SoundManager.Instance.runSe(SoundManager.SE_ID.se_result_gameover);
	}

	public void OnRevive(bool posFlg){
		PlaySceneBagItemManager.Instance.SetReviveOff();
		// The revive item turns off at once, but the revive itself runs after 0.5 s, and the state
		// stays GAMEOVER until then.
		StartCoroutine(onRevive(posFlg));
	}

	IEnumerator onRevive(bool posFlg){

		yield return new WaitForSeconds(0.5f);
		SoundManager.Instance.runSe(SoundManager.SE_ID.se_run_revive);

		ReviveCount --;
		Revive.Instance.ExecuteAnimation();
		StaminaManager.Instance.OnRevive();
		this.GameState = GameState.PLAYGAME_MAIN;
		Player.Instance.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

		if(posFlg){
			Player.Instance.ReviveJump();
		}else{
			Player.Instance.ReviveDash();
		}

	}

	public void OnGameOverAnimationEnd()
	{
		this.GameState = GameState.PLAYGAME_NEXTSCENE;
	}

	private void onNextScene()
	{
		// END is set first so this runs only once; the state machine then stays idle while the
		// next scene loads.
		this.GameState = GameState.PLAYGAME_END;
		Time.timeScale = 1f;
		GameManager.ResultParameter resultParameter = new GameManager.ResultParameter(
			ScoreManager.Instance.Score,
			CoinCountManager.Instance.Count,
			(long)Player.Instance.RunDist,
			Player.Instance.JumpCount,
			Player.Instance.MaxSpeedCount,
			Player.Instance.MaxJumpCount,
			Player.Instance.HitEnemyCount,
			Player.Instance.FallFlag
		);
		GameManager.SetResultParameter(resultParameter);
		SceneTrasitionManager.Instance.LoadScene(SceneTrasitionManager.SceneName.ResultScene);
	}

	public void OnTap(){
		// A timeScale of 0, as set by gameOver, blocks jumps, and so does any state other than
		// MAIN.
		if(Time.timeScale != 0 && this.GameState == GameState.PLAYGAME_MAIN){
			Player.Instance.Jump();
		}
	}
}
