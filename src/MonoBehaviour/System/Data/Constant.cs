/*
 * Holds game-wide constants as static readonly ObscuredString and ObscuredInt values from the
 * Anti-Cheat Toolkit, so they are held obscured in memory rather than as plain values. They fall
 * into stored key names, heart and coin settings, user-facing messages, and Twitter share content.
 * GameManager reads the heart settings for its recovery timer and passes the share fields to the
 * Twitter plugin.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Constant
{
	#region SaveDataKey

	/// <summary>
	/// Each key string equals its field name, so a field and its key can be matched by sight.
	/// </summary>
	public static readonly ObscuredString KEY_UUID						=	"KEY_UUID"					;				
	public static readonly ObscuredString KEY_USER_COIN					=	"KEY_USER_COIN"				;	
	public static readonly ObscuredString KEY_USER_ITEM_COOKIE			=	"KEY_USER_ITEM_COOKIE"		;	
	public static readonly ObscuredString KEY_USER_ITEM_COOKIEBOX		=	"KEY_USER_ITEM_COOKIEBOX"	;		
	public static readonly ObscuredString KEY_USER_ITEM_DRINK			=	"KEY_USER_ITEM_DRINK"		;	
	public static readonly ObscuredString KEY_USER_ITEM_HACHIMAKI		=	"KEY_USER_ITEM_HACHIMAKI"	;		
	public static readonly ObscuredString KEY_USER_ITEM_ENERGY			=	"KEY_USER_ITEM_ENERGY"		;	
	public static readonly ObscuredString KEY_USER_FIRST_TIME			=	"KEY_USER_FIRST_TIME"		;	
	public static readonly ObscuredString KEY_USER_HART_TIME_SECONDS	=	"KEY_USER_HART_TIME_SECONDS";
	public static readonly ObscuredString KEY_BGM_ON					=	"KEY_BGM_ON"				;		
	public static readonly ObscuredString KEY_SE_ON						=	"KEY_SE_ON"					;		

	public static readonly ObscuredString KEY_RUN_BEST_SCORE			=	"KEY_RUN_BEST_SCORE"			;	
	public static readonly ObscuredString KEY_RUN_TOTAL_SCORE			=	"KEY_RUN_TOTAL_SCORE"		;	
	public static readonly ObscuredString KEY_RUN_BEST_DISTANCE			=	"KEY_RUN_BEST_DISTANCE"		;		
	public static readonly ObscuredString KEY_RUN_TOTAL_JUMP_CNT		=	"KEY_RUN_TOTAL_JUMP_CNT"	;			
	public static readonly ObscuredString KEY_RUN_TOTAL_MAX_JUMP_CNT	=	"KEY_RUN_TOTAL_MAX_JUMP_CNT";				
	public static readonly ObscuredString KEY_RUN_TOTAL_MAX_SPEED_CNT	=	"KEY_RUN_TOTAL_MAX_SPEED_CNT";				
	public static readonly ObscuredString KEY_RUN_TOTAL_HIT_ENEMY_CNT	=	"KEY_RUN_TOTAL_HIT_ENEMY_CNT";				
	public static readonly ObscuredString KEY_RUN_TOTAL_FALL_CNT		=	"KEY_RUN_TOTAL_FALL_CNT"	;			

	public static readonly ObscuredString KEY_USER_TWITTER_DATE_TIME	=	"KEY_USER_TWITTER_DATE_TIME";				
	public static readonly ObscuredString KEY_PLAY_CNT					=	"KEY_PLAY_CNT"				;	
	#endregion

	#region UserData
	/// <summary>
	/// Number of hearts when full; GetHeartNum starts from this and subtracts the hearts still
	/// recovering.
	/// </summary>
	public static readonly ObscuredInt USER_HEART_MAX          			=	5	                ;
	/// <summary>
	/// Seconds one heart takes to recover; GameManager adds it for each heart used, e.g. two hearts
	/// used from full put the full-recovery time 600 seconds ahead.
	/// </summary>
	public static readonly ObscuredInt USER_HEART_RECOVER_TIME    		=	300	            ;
	public static readonly ObscuredInt USER_USER_COIN_START       		=	1000	            ;

	#endregion

	#region BagManagerテキスト表示
	/// <summary>
	/// Messages keep their line breaks as \n, so they show on several lines wherever the text is
	/// displayed.
	/// </summary>
	public static readonly ObscuredString TEXT_USE_ITEM_ERROR			=	"既に体力が\n全回復しています。"				; 
	public static readonly ObscuredString TEXT_EXCHANGE_ITEM_ERROR		=	"コインが不足しています。"					;
	public static readonly ObscuredString TEXT_USE_ITEM_COMPLETE		=	"体力を一つ回復しました。"					;
	public static readonly ObscuredString TEXT_USE_ITEM_COMPLETE2		=	"体力を全回復しました。"						;
	public static readonly ObscuredString TEXT_USE_ITEM_ALERT			=	"プレイ開始時に使えます。"					;
	#endregion

	#region リザルト画面
	public static readonly ObscuredString TEXT_NO_HEART_INQUIRE_TWITTER	=	"体力が不足しています。\n\nこの画面からツイートすると、\n1日1回まで体力を回復できます。\nツイートしますか？"	;	
	public static readonly ObscuredString TEXT_NO_HEART_TWITTER_COMPLETE=	"体力が回復しました！"										; 
	public static readonly ObscuredString TEXT_NO_HEART_ALERT			=	"体力が不足しています。"										;
	public static readonly ObscuredString TEXT_ITEM_EXCHAMGE_COMPLETE	=	"購入しました。"												;
	#endregion

	#region SNS
	/// <summary>
	/// Text for the TwitterShare overload that takes no score.
	/// </summary>
	public static readonly ObscuredString TWITTER_TEXT					=	"乙女と一緒に坂道を駆け抜けよう！\n青春爽快RUNゲーム！！"	;	
	/// <summary>
	/// Used with string.Format in TwitterShare(long), where {0} becomes the score, e.g. a score of
	/// 1200 puts 1200 in the first line.
	/// </summary>
	public static readonly ObscuredString TWITTER_SCORE_TEXT_FORMAT		=	"スコア{0}獲得！\n乙女と一緒に坂道を駆け抜けよう！\n青春爽快RUNゲーム！！";	
	public static readonly ObscuredString TWITTER_URL					=	"https://studio.example/product/otome/";	
	/// <summary>
	/// Passed as the tag argument of the share call; the value holds two tags separated by a comma.
	/// </summary>
	public static readonly ObscuredString TWITTER_TAG					=	"乙女ダッシュ,サンプルスタジオ";			
	/// <summary>
	/// Passed as the image resource name to ShareResourcesImgToTwitter.
	/// </summary>
	public static readonly ObscuredString TWITTER_IMAGE_FILENAME		=	"TwitterImage"					;		

	public static readonly ObscuredString NOTIFICATION_MESSAGE			=	"体力が全回復しました！さあ、走りに行こう！";	

	#endregion

	#region MissionMenu
	public static readonly ObscuredString TEXT_ALL_MISSION_COMPLETED	=	"全て達成済!";		
	#endregion
}
