/*
 * Keeps one GameManager alive across scenes and sets the ObscuredPrefs crypto key, frame rate and
 * vsync at startup. Hearts are derived from one time stored through DataManager, the moment all
 * will be full: using a heart moves it later by the recovery interval, recovering moves it
 * earlier, and counts come from the seconds left. A static ResultParameter hands one run's results
 * between callers, and other helpers open URLs after a delay or share to Twitter.
 */
using System.Collections;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Garvevik;

/// <summary>
/// ゲーム全体に紐づくデータ・ロジックの保持
/// </summary>
public class GameManager : SingletonMonoBehaviour<GameManager>
{	
	//リザルトパラメータ
	public class ResultParameter
	{
		public ObscuredLong RunScore;			//スコア
		public ObscuredLong RunCoin;			//コイン
		public ObscuredLong RunDistance;		//距離
		public ObscuredInt RunJumpCnt;			//ジャンプ回数
		public ObscuredInt RunMaxSpeedCnt;		//最高スピードになった回数
		public ObscuredInt RunMaxJumpCnt;		//ジャンプ最高到達回数
		public ObscuredInt RunHitEnemyCnt;		//敵に当たった回数
		public ObscuredBool IsRunFall;			//奈落に落ちたかどうか

		public ResultParameter (long score , long coin , long distance , int jumpCnt , int maxSpeedCnt , int maxJumpCnt , int hitEnemyCnt , bool isFall)
		{
			RunScore		= score;
			RunCoin			= coin;
			RunDistance		= distance;
			RunJumpCnt		= jumpCnt;
			RunMaxSpeedCnt	= maxSpeedCnt;
			RunMaxJumpCnt	= maxJumpCnt;
			RunHitEnemyCnt	= hitEnemyCnt;
			IsRunFall		= isFall;
		}
	}
	/// <summary>
	/// Static, so the last stored run result survives scene changes and stays null until
	/// SetResultParameter is called.
	/// </summary>
	public static ResultParameter Result;

	//パスワードキー
	public ObscuredString EncryptionKey = "change me!";
	
	/// <summary>
	/// アプリ立ち上げ後、最初に実行される処理
	/// </summary>
	public void Awake ()
	{
		//他にGameManagerが存在した場合、自身を削除する
		if (this != GameManager.Instance) {
			// Returning here skips DontDestroyOnLoad and the crypto key setup for the duplicate.
			Destroy (this.gameObject);
			return;
		}
		
		//GameObjectが消えないように設定
		DontDestroyOnLoad (this.gameObject);
		
		//ObscuredPrefsの暗号化キーを設定する
		ObscuredPrefs.SetNewCryptoKey (EncryptionKey);
				
		//FPSを60で固定する
		Application.targetFrameRate = 60;
		//垂直同期を有効にする
		UnityEngine.QualitySettings.vSyncCount = 1;
	}
	
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{


	}

	// ポーズ処理
	void OnApplicationPause (bool paused)
	{
		if (!paused) {
		}
	}
	
	// ゲーム終了時にrankingで使うデータをセットする
	public static void SetResultParameter(ResultParameter p)
	{
		Result = p;
	}

	public static ResultParameter GetSetResultParameter ()
	{
		return Result;
	}


	#region URL画面遷移
	bool isOpeningURL = false;

	public void OpenURLWithDelay(string url, float delay = 0.5f)
	{
		// Ignores calls while a delayed open is pending, so repeated taps open the URL only once.
		if(isOpeningURL)
		{
			return;
		}

		isOpeningURL = true;
		StartCoroutine(openUrlWithDelay(url, delay));
	}
	
	IEnumerator openUrlWithDelay(string url, float delay)
	{
        yield return new WaitForSeconds(delay);
        Application.OpenURL(url);
        isOpeningURL = false;
    }
    #endregion

	#region ソーシャル
	public void TwitterShare()
	{
		// プラグインがないとダメです
		Garvevik.SNSShare.GetInstance().ShareResourcesImgToTwitter(Constant.TWITTER_TEXT, Constant.TWITTER_URL, Constant.TWITTER_TAG, Constant.TWITTER_IMAGE_FILENAME);
	}

	public void TwitterShare(long score)
	{
		string text = string.Format (Constant.TWITTER_SCORE_TEXT_FORMAT , score);
		Garvevik.SNSShare.GetInstance().ShareResourcesImgToTwitter(text, Constant.TWITTER_URL, Constant.TWITTER_TAG, Constant.TWITTER_IMAGE_FILENAME);
	}
	#endregion

	#region ハート管理
	public void UseHeart ()
	{
		//ハートがある場合
		if (GetHeartNum () > 0) {
			// With no hearts left nothing changes; otherwise the stored full-recovery time moves
			// one interval later.
			System.DateTime targetTime;
			System.DateTime now = System.DateTime.Now;

			//回復時間を計算
			if (IsHeartFull ()) {
				// From full the timer starts now, e.g. 300 seconds ahead, which leaves 4 of 5
				// hearts.
				targetTime = now.AddSeconds (Constant.USER_HEART_RECOVER_TIME);
			} else {
				// While recovering, the interval stacks onto the existing target, so each used
				// heart adds 300 seconds.
				targetTime = DataManager.GetHartTime ().AddSeconds (Constant.USER_HEART_RECOVER_TIME);
			}
			
			DataManager.SetHartTime (targetTime);
		}
	}

	//ハートの個数を取得
	public int GetHeartNum ()
	{
		int heartNum = Constant.USER_HEART_MAX;
		// Negative remaining time, a target already passed, is clamped to 0 so the count never
		// exceeds the maximum.
		int sec = Mathf.Max (GetHeartRemainSec (), 0);

		//ハート回復時間に合わせて体力が何個減っているかを計算
		heartNum -= Mathf.CeilToInt ((float)sec / (float)Constant.USER_HEART_RECOVER_TIME);

		// E.g. 301 seconds left gives ceil(301/300) = 2 recovering hearts, so 3 of 5 remain.
		return heartNum;
	}

	public void SetHeart (int val)
	{
	}
	
	public void AddHeart (int val)
	{
	}
	
	public void ClearHeart ()
	{
	}

	//ハートが最大量の状態か調べる
	public bool IsHeartFull ()
	{
		return GetHeartRemainSec () <= 0;
	}

	//ハートの残り秒数を取得
	public int GetHeartRemainSec ()
	{
		System.DateTime hartTime = DataManager.GetHartTime ();		
		System.TimeSpan span = hartTime.Subtract (System.DateTime.Now);
		
		// The cast truncates toward zero, so a target less than one second away counts as 0 and as
		// full.
		int remainSec = (int)span.TotalSeconds;

		return remainSec;
	}

	//任意のハート数を回復させる
	public void RecoverHeart (int count = 1)
	{
		// Moves the target earlier by count intervals, e.g. count 2 moves it 600 seconds back; it
		// may pass the current time, which GetHeartNum clamps.
		DataManager.SetHartTime (DataManager.GetHartTime ().AddSeconds (Constant.USER_HEART_RECOVER_TIME * -count));
	}

	//ハートを全回復する
	public void RecoverAllHeart ()
	{
		// One second in the past makes the remaining time negative, so IsHeartFull reports true at
		// once.
		System.DateTime hartTime = System.DateTime.Now.AddSeconds (-1);
		DataManager.SetHartTime (hartTime);
	}
	#endregion
}
