using System;
using System.Globalization;
using Garvevik;

/// <summary>
/// Typed accessors over the Constant keys. SetRunTotalScore and the SetRunTotal...Cnt methods add
/// to the stored value rather than replace it.
/// </summary>
public class DataManager : SaveDataManager
{
	//持っている項目の名前
	public enum ItemName
	{
		Cookie ,
		CookieBox ,
		Drink ,
		Hachimaki ,
		Energy
	}

	//ゲーム時に保持するデータの初期化
	public static void Init ()
	{
		//初めての場合
		if (SaveDataManager.GetInt (Constant.KEY_USER_FIRST_TIME , 0) == 0) {			
			// Runs only while the first-time flag is 0; setting the heart time to now makes a new
			// player start with full hearts.
			SetHartTime (DateTime.Now);
			
			// Coins are not written here; GetUserCoin falls back to USER_USER_COIN_START until
			// SetUserCoin is called.
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_COOKIE , 0);
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_COOKIEBOX , 0);
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_DRINK , 0);
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_HACHIMAKI , 0);
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_ENERGY , 0);
			// Written last, so the defaults above are applied again if this block stops before
			// here.
			SaveDataManager.SetInt (Constant.KEY_USER_FIRST_TIME , 1);
		}
	}

	//体力の回復時刻を記録する
	public static void SetHartTime (DateTime endTime)
	{
		// Invariant culture on both write and read keeps the string parseable whatever the device
		// locale; this format keeps whole seconds only.
		SaveDataManager.SetString (Constant.KEY_USER_HART_TIME_SECONDS , endTime.ToString (CultureInfo.InvariantCulture));
	}

	//体力の回復時刻を取得し、DateTimeで返す
	public static DateTime GetHartTime ()
	{
		DateTime endTime = DateTime.Now;

		// "0" means nothing was saved; it yields Now, which reads as hearts already full.
		string end = SaveDataManager.GetString (Constant.KEY_USER_HART_TIME_SECONDS , "0");
		
		if (end != "0") {
			endTime = DateTime.Parse (end, CultureInfo.InvariantCulture);
		}
		return endTime;
	}

	//ユーザーのコインを設定
	public static void SetUserCoin (long num)
	{
		SaveDataManager.SetLong (Constant.KEY_USER_COIN , num);
	}

	//ユーザーのコインを取得
	public static long GetUserCoin ()
	{
		return SaveDataManager.GetLong (Constant.KEY_USER_COIN , Constant.USER_USER_COIN_START);
	}
	
	//設定した物資の数を取得する
	public static int GetItemNum (ItemName name)
	{
		// Returns 0 for a name outside the switch.
		int res = 0;
		
		switch (name) {
		case ItemName.Cookie:
			res = SaveDataManager.GetInt (Constant.KEY_USER_ITEM_COOKIE , 0);
			break;

		case ItemName.CookieBox:
			res = SaveDataManager.GetInt (Constant.KEY_USER_ITEM_COOKIEBOX , 0);
			break;

		case ItemName.Drink:
			res = SaveDataManager.GetInt (Constant.KEY_USER_ITEM_DRINK , 0);
			break;

		case ItemName.Hachimaki:
			res = SaveDataManager.GetInt (Constant.KEY_USER_ITEM_HACHIMAKI , 0);
			break;
			
		case ItemName.Energy:
			res = SaveDataManager.GetInt (Constant.KEY_USER_ITEM_ENERGY , 0);
			break;
		}
		
		return res;		
	}

	//物資の個数を指定個数に設定
	public static void SetItemNum (ItemName name , int num)
	{
		switch (name) {
		case ItemName.Cookie:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_COOKIE , num);
			break;
		
		case ItemName.CookieBox:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_COOKIEBOX , num);
			break;
		
		case ItemName.Drink:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_DRINK , num);
			break;
		
		case ItemName.Hachimaki:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_HACHIMAKI , num);
			break;

		case ItemName.Energy:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_ENERGY , num);
			break;
		}

	}

	//物資を-1する
	public static void UseItem (ItemName name)
	{
		int temp = DataManager.GetItemNum (name) - 1;
		
		switch (name) {
		case ItemName.Cookie:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_COOKIE , temp);
			break;
				
		case ItemName.CookieBox:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_COOKIEBOX , temp);
			break;
				
		case ItemName.Drink:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_DRINK , temp);
			break;
				
		case ItemName.Hachimaki:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_HACHIMAKI , temp);
			break;
				
		case ItemName.Energy:
			SaveDataManager.SetInt (Constant.KEY_USER_ITEM_ENERGY , temp);
			break;
		}		
	}

	//SE設定用スイッチ
	public static bool GetSEOn ()
	{
		// Sound defaults to on; any stored value other than 1 reads as off.
		return SaveDataManager.GetInt (Constant.KEY_SE_ON , 1) == 1;
	}

	public static void SetSEOn (bool flg)
	{
		SaveDataManager.SetInt (Constant.KEY_SE_ON , flg ? 1 : 0);
	}

	//BGM設定用スイッチ
	public static bool GetBGMOn ()
	{
		return SaveDataManager.GetInt (Constant.KEY_BGM_ON , 1) == 1;
	}
	
	public static void SetBGMOn (bool flg)
	{
		SaveDataManager.SetInt (Constant.KEY_BGM_ON , flg ? 1 : 0);
	}

	//スコアのベストを取得
	public static long GetRunBestScore ()
	{
		return SaveDataManager.GetLong (Constant.KEY_RUN_BEST_SCORE , 0);
	}

	//スコアのベストを入力（スコアが低い場合は記録されない）
	public static void SetRunBestScore (long RunScore)
	{
		// Strictly greater only, so an equal score leaves the record untouched.
		if (GetRunBestScore () < RunScore) {
			SaveDataManager.SetLong (Constant.KEY_RUN_BEST_SCORE , RunScore);
		}
	}

	//スコアの合計を取得
	public static long GetRunTotalScore ()
	{
		return SaveDataManager.GetLong (Constant.KEY_RUN_TOTAL_SCORE , 0);
	}
	
	//スコアの合計を入力
	public static void SetRunTotalScore (long RunScore)
	{
		// Adds to the stored total rather than replacing it, e.g. total 500 and RunScore 120
		// stores 620.
		SaveDataManager.SetLong (Constant.KEY_RUN_TOTAL_SCORE , GetRunTotalScore () + RunScore);
	}

	//スコアの合計を入力・デバッグ用
	public static void SetRunTotalScoreToDebug (long RunScore)
	{
		SaveDataManager.SetLong (Constant.KEY_RUN_TOTAL_SCORE , RunScore);
	}
	
	//走行距離のベストを取得
	public static long GetRunBestDistance ()
	{
		return SaveDataManager.GetLong (Constant.KEY_RUN_BEST_DISTANCE , 0);
	}
	
	//走行距離のベストを入力（距離が短い場合は記録されない）
	public static void SetRunBestDistance (long RunDistance)
	{
		if (GetRunBestDistance () < RunDistance) {
			SaveDataManager.SetLong (Constant.KEY_RUN_BEST_DISTANCE , RunDistance);
		}
	}
	
	//総飛んだ回数を取得
	public static int GetRunTotalJumpCnt ()
	{
		return SaveDataManager.GetInt (Constant.KEY_RUN_TOTAL_JUMP_CNT , 0);
	}
	
	//総飛んだ回数を入力
	public static void SetRunTotalJumpCnt (int jumpCnt)
	{
		// Accumulates across runs, as do the other count setters below.
		int res = GetRunTotalJumpCnt () + jumpCnt;
		SaveDataManager.SetInt (Constant.KEY_RUN_TOTAL_JUMP_CNT , res);
	}

	//飛んだ回数の記録を取得
	public static int GetRunTotalMaxJumpCnt ()
	{
		return SaveDataManager.GetInt (Constant.KEY_RUN_TOTAL_MAX_JUMP_CNT , 0);
	}
	
	//飛んだ回数の記録を入力
	public static void SetRunTotalMaxJumpCnt (int jumpCnt)
	{
		int res = GetRunTotalMaxJumpCnt () + jumpCnt;		
		SaveDataManager.SetInt (Constant.KEY_RUN_TOTAL_MAX_JUMP_CNT , res);
	}
	
	//スピードマックスの回数の記録を取得
	public static int GetRunTotalMaxSpeedCnt ()
	{
		return SaveDataManager.GetInt (Constant.KEY_RUN_TOTAL_MAX_SPEED_CNT , 0);
	}
	
	//スピードマックスの回数の記録を入力
	public static void SetRunTotalMaxSpeedCnt (int maxSpeedCnt)
	{
		int res = GetRunTotalMaxSpeedCnt () + maxSpeedCnt;		
		SaveDataManager.SetInt (Constant.KEY_RUN_TOTAL_MAX_SPEED_CNT , res);
	}
	
	//敵にぶつかった回数の記録を取得
	public static int GetRunTotalHitEnemyCnt ()
	{
		return SaveDataManager.GetInt (Constant.KEY_RUN_TOTAL_HIT_ENEMY_CNT , 0);
	}
	
	//敵にぶつかった回数の記録を入力
	public static void SetRunTotalHitEnemyCnt (int hitEnemyCnt)
	{
		int res = GetRunTotalHitEnemyCnt () + hitEnemyCnt;		
		SaveDataManager.SetInt (Constant.KEY_RUN_TOTAL_HIT_ENEMY_CNT , res);
	}

	//落ちてしまった回数の記録を取得
	public static int GetRunTotalFallCnt ()
	{
		return SaveDataManager.GetInt (Constant.KEY_RUN_TOTAL_FALL_CNT , 0);
	}
	
	//落ちてしまった回数の記録を入力
	public static void SetRunTotalFallCnt (int fallCnt)
	{
		int res = GetRunTotalFallCnt () + fallCnt;		
		SaveDataManager.SetInt (Constant.KEY_RUN_TOTAL_FALL_CNT , res);
	}

	//TW実行時間を入力
	public static void SetTWTimeNow ()
	{
		SaveDataManager.SetString (Constant.KEY_USER_TWITTER_DATE_TIME , System.DateTime.Now.ToString (CultureInfo.InvariantCulture));
	}
	
	//TW実行時間を取得
	public static System.DateTime GetTWTime ()
	{
		// MinValue when no tweet time was saved, so it compares as older than any real time.
		System.DateTime endTime = System.DateTime.MinValue;
		
		string end = SaveDataManager.GetString (Constant.KEY_USER_TWITTER_DATE_TIME , "0");
		
		if (end != "0") {
			endTime = System.DateTime.Parse (end, CultureInfo.InvariantCulture);
		}

		return endTime;
	}

	//プレイ回数を+1する
	public static void SetPlayCntUp ()
	{
		// Increments by one; the int overload below overwrites instead.
		int cnt = SaveDataManager.GetInt (Constant.KEY_PLAY_CNT , 0);
		SaveDataManager.SetInt (Constant.KEY_PLAY_CNT , cnt + 1);
	}

	//プレイ回数を取得
	public static int GetPlayCnt ()
	{
		return SaveDataManager.GetInt (Constant.KEY_PLAY_CNT , 0);
	}
	
	//プレイ回数を任意の値に変更する
	public static void SetPlayCntUp (int val)
	{
		SaveDataManager.SetInt (Constant.KEY_PLAY_CNT , val);
	}
}
