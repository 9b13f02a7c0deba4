using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaySceneManager : SingletonMonoBehaviour<PlaySceneManager>
{
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt ReviveCount = 0;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool StartDashFlg = false;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool ScoreUpFlg = false;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool Retired = false;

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
		CreateMapData();
		SingletonMonoBehaviour<StartOptionManager>.Instance.Show();
	}

	public void CreateMapData()
	{
		//1-5エリアはランダムの道を用意
		if (this.GameState == GameState.PLAYGAME_MAIN)
		{
			if (isFever)
			{
				SingletonMonoBehaviour<MapManager>.Instance.addRandMapData((double)SingletonMonoBehaviour<Player>.Instance.RunDist,1);
				isFever = false;
			}else {
				//初期最後の道はランダムに作る
				SingletonMonoBehaviour<MapManager>.Instance.addRandMapData((double)SingletonMonoBehaviour<Player>.Instance.RunDist,0);
			}
		}
		else
		{
			SingletonMonoBehaviour<MapManager>.Instance.addLoopMap();
		}
	}

	public double ChangeMapBgCount;

	// Update is called once per frame
	void Update()
	{
		
		judgeGameState ();
		
		if((UnityEngine.Input.GetKeyUp (KeyCode.Escape)) && !SingletonMonoBehaviour<SceneTrasitionManager>.Instance.InTransition){
			if(SingletonMonoBehaviour<PauseManager>.Instance.inOpen){
				if(SingletonMonoBehaviour<PauseSoundManager>.Instance.Panel.activeInHierarchy){
					SoundManager.RunButtonSE(false);
					SingletonMonoBehaviour<PauseSoundManager>.Instance.ShowPauseSoundView(false);
				} else {
					SoundManager.RunButtonSE(true);
					SingletonMonoBehaviour<PauseManager>.Instance.Resume();
				}
    		} else {
				SoundManager.RunButtonSE(false);
				SingletonMonoBehaviour<PauseManager>.Instance.Pause();
    		}
		}
	}

	void OnApplicationFocus(bool focus){
		if (focus) {
		} else {
			SingletonMonoBehaviour<PauseManager>.Instance.Pause();
		}
	}

	/// <summary>
	/// ゲームの状態を管理する関数をまとめている
	/// </summary>
	private void judgeGameState ()
	{
		//暗転中はreturn
		if(SingletonMonoBehaviour<SceneTrasitionManager>.Instance.InTransition){
			return;
		}
		switch (this.GameState) {
		case GameState.PLAYGAME_INIT:
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlayBGM(SoundManager.BGM_ID.run);
				this.GameState = GameState.PLAYGAME_INIT_PLAYER;
				break;
			}
		case GameState.PLAYGAME_INIT_PLAYER:
			{
				//プレイヤーの初期化が終わったら
				this.GameState = GameState.PLAYGAME_STARTPOP;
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
		SingletonMonoBehaviour<ReadyGo>.Instance.ExecuteAnimation();
	}

	public void OnPopUpEnd(){
		// ゲームの初期化
		SingletonMonoBehaviour<MapManager>.Instance.addMapData(1);

		this.GameState = GameState.PLAYGAME_MAIN;
		SingletonMonoBehaviour<StartOptionManager>.Instance.ExecuteCloseAnimation();
		isStartLoop = true;
		if(StartDashFlg){
			SingletonMonoBehaviour<Player>.Instance.StartDash();
		}
	}

	private void onMain ()
	{
		if(isStartLoop){
			int roadId = SingletonMonoBehaviour<RoadManager>.Instance.getId();
			if(roadId == 0){
				isStartLoop = false;
			}
		}
		if(ChangeMapBgCount < (double)SingletonMonoBehaviour<Player>.Instance.RunDist){
			SingletonMonoBehaviour<SoundManager>.Instance.runSe(SoundManager.SE_ID.se_run_bg_change);

			ChangeMapBgCount += MapData.MAP_CHANGE_DIST;
			//普通のマップ作る(ここでランダムで生成)
				SingletonMonoBehaviour<MapManager>.Instance.addRandMapData((double)SingletonMonoBehaviour<Player>.Instance.RunDist,2);
            SETUP_DATA nextData = SingletonMonoBehaviour<MapManager>.Instance.MapData.createSetupData(SingletonMonoBehaviour<MapManager>.Instance.MapData.GetStageIndex(1));
            SingletonMonoBehaviour<RoadManager>.Instance.setupNext(nextData, SingletonMonoBehaviour<MapManager>.Instance.MapData.GetStageIndex(1));
            SingletonMonoBehaviour<MapManager>.Instance.MapData.SetStageIndex(0,SingletonMonoBehaviour<MapManager>.Instance.MapData.GetStageIndex(1));
            SingletonMonoBehaviour<MapManager>.Instance.MapData.AddStageIndex(1,1);
            if(SingletonMonoBehaviour<MapManager>.Instance.MapData.GetStageIndex(1) > MapData.MAP_AREA_NUM){
				SingletonMonoBehaviour<MapManager>.Instance.MapData.SetStageIndex(1,1);
			}
		}
	}

	public void OnPlayerDrop(){
		this.GameState = GameState.PLAYGAME_GAMEOVER;
		//reviveが残っている場合
		if((int)ReviveCount > 0 && !Retired){
			OnRevive(true);
		}else {
			StartCoroutine(gameOver());
		}
	}

	public void OnStaminaEmpty()
	{
		this.GameState = GameState.PLAYGAME_GAMEOVER;
		SingletonMonoBehaviour<Player>.Instance.ExecuteDownAnimation();
		SingletonMonoBehaviour<StaminaManager>.Instance.OnGameOver();
	}

	private void onGameOver()
	{
	}

	public void OnPlayerDownAnimationEnd()
	{
		//reviveが残っている場合
		if((int)ReviveCount > 0 && !Retired){
			OnRevive(false);
		}else {
			StartCoroutine(gameOver());
		}
	}

	IEnumerator gameOver(){
		if(SingletonMonoBehaviour<StaminaManager>.Instance.Stamina <= 0){
			SingletonMonoBehaviour<SoundManager>.Instance.runSe(SoundManager.SE_ID.se_run_die);
		}

		yield return new WaitForSeconds(0.5f);

		Time.timeScale = 0f;
		SingletonMonoBehaviour<GameOver>.Instance.ExecuteAnimation();
		SingletonMonoBehaviour<PlaySceneBagItemManager>.Instance.SetAllOff();
		SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();

		SingletonMonoBehaviour<SoundManager>.Instance.runSe(SoundManager.SE_ID.se_result_gameover);
	}

	public void OnRevive(bool posFlg){
		SingletonMonoBehaviour<PlaySceneBagItemManager>.Instance.SetReviveOff();
		StartCoroutine(onRevive(posFlg));
	}

	IEnumerator onRevive(bool posFlg){

		yield return new WaitForSeconds(0.5f);
		SingletonMonoBehaviour<SoundManager>.Instance.runSe(SoundManager.SE_ID.se_run_revive);

		ReviveCount --;
		SingletonMonoBehaviour<Revive>.Instance.ExecuteAnimation();
		SingletonMonoBehaviour<StaminaManager>.Instance.OnRevive();
		this.GameState = GameState.PLAYGAME_MAIN;
		SingletonMonoBehaviour<Revive>.Instance.ExecuteAnimation();
		SingletonMonoBehaviour<Player>.Instance.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

		if(posFlg){
			SingletonMonoBehaviour<Player>.Instance.ReviveJump();
		}else{
			SingletonMonoBehaviour<Player>.Instance.ReviveDash();
		}

	}

	public void OnGameOverAnimationEnd()
	{
		this.GameState = GameState.PLAYGAME_NEXTSCENE;
	}

	private void onNextScene()
	{
		this.GameState = GameState.PLAYGAME_END;
		Time.timeScale = 1f;
		GameManager.ResultParameter resultParameter = new GameManager.ResultParameter(
			(long)SingletonMonoBehaviour<ScoreManager>.Instance.Score,
			(long)SingletonMonoBehaviour<CoinCountManager>.Instance.Count,
			(long)(double)SingletonMonoBehaviour<Player>.Instance.RunDist,
			(int)SingletonMonoBehaviour<Player>.Instance.JumpCount,
			(int)SingletonMonoBehaviour<Player>.Instance.MaxSpeedCount,
			(int)SingletonMonoBehaviour<Player>.Instance.MaxJumpCount,
			(int)SingletonMonoBehaviour<Player>.Instance.HitEnemyCount,
			(bool)SingletonMonoBehaviour<Player>.Instance.FallFlag
		);
		GameManager.SetResultParameter(resultParameter);
		SingletonMonoBehaviour<SceneTrasitionManager>.Instance.LoadScene(SceneTrasitionManager.SceneName.ResultScene);
	}

	public void OnTap(){
		if(Time.timeScale != 0 && this.GameState == GameState.PLAYGAME_MAIN){
			SingletonMonoBehaviour<Player>.Instance.Jump();
		}
	}
}
