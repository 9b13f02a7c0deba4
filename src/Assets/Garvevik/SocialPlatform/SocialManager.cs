/*
 * Wraps Unity's Social API on Google Play Games. A persistent singleton activates the platform in
 * Awake and can log in automatically. Leaderboard and achievement views either require an
 * authenticated user or log in first and show the UI from the login callback. Score and progress
 * reports return early when the user is not authenticated.
 */
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Garvevik
{
	public class SocialManager : SingletonMonoBehaviour<SocialManager>
	{
		/// <summary>
		/// Read only in Awake, so setting it later has no effect on login.
		/// </summary>
		[HideInInspector]
		public bool isAutoLogin = false;

		
		void Awake ()
		{
			// Instance returns the first SocialManager found; any other copy, such as one from a
			// reloaded scene, destroys itself before activating the platform again.
			if (this != Instance) {
				Destroy (this.gameObject);
				return;
			}
			
			DontDestroyOnLoad(this.gameObject);
			
			// GooglePlayGames プラットフォームをアクティベートする。
			GooglePlayGames.PlayGamesPlatform.Activate ();
			
			if (isAutoLogin) {
				Login();
			}
		}

		/// <summary>サインインしているかどうか</summary>
		public bool isLogin
		{
			get{ return Social.localUser.authenticated; }
		}
		
		/// <summary>ログインします</summary>
		public void Login (System.Action<bool> action = null)
		{
			// When already authenticated, the callback runs at once with true and no new
			// authentication starts.
			if (Social.localUser.authenticated) {
				if (action != null)
					action (true);
				return;
			}

			// With no callback, ProcessAuthentication just logs the result.
			Social.localUser.Authenticate (action == null ? ProcessAuthentication : action);
		}
		
		/// <summary>ログイン結果についてデバッグログ出力します。</summary>
		/// <param name="isSuccessed">認証結果</param>
		void ProcessAuthentication(bool isSuccessed) {
			if (isSuccessed) {
				Debug.Log("Authenticated.");
			}
			else {
                Debug.Log("Failed to authenticated!");
            }
		}
		
		/// <summary>ログアウト</summary>
		public void LogOut ()
		{
			GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
			Debug.Log("LogOut!");
		}


		/// <summary>
		/// A call with no arguments resolves to this overload rather than the one with an optional
		/// action, by C# overload rules.
		/// </summary>
		public void ShowLeaderBoardWithLogin()
		{
			if (isLogin) {
				Social.ShowLeaderboardUI ();
			} else {
				Login(success=>{
					if(success) {
						Social.ShowLeaderboardUI();
					} else {
						KDebug.ASSERT(false, "CANT login. Failed to show leaderboard");
					}
				});
			}
		}

		/// <summary>
		/// The action runs only after the leaderboard UI is shown; when login fails it is never
		/// called.
		/// </summary>
		public void ShowLeaderBoardWithLogin(System.Action action = null)
		{
			if (isLogin) {
				Social.ShowLeaderboardUI ();
				if(action != null) {
					action();
				}
			} else {
				Login(success=>{
					if(success) {
						Social.ShowLeaderboardUI();
						if(action != null) {
							action();
						}
					} else {
						KDebug.ASSERT(false, "CANT login. Failed to show leaderboard");
					}
				});
			}
		}
		
		
		/// <summary>ラーンキングを表示します</summary>
		public void ShowLeaderBoard ()
		{
			// Unlike the WithLogin variants, this never starts a login.
			if (!Social.localUser.authenticated) {
				KDebug.ASSERT (false, "NOT authenticated. Failed to show leaderboard");
				return;
			}
			
			Social.ShowLeaderboardUI ();
		}

		public void ShowAchievementsWithLogin()
		{
			if (isLogin) {
				Social.ShowAchievementsUI ();
			} else {
				Login(success=>{
					if(success) {
						Social.ShowAchievementsUI();
					} else {
						KDebug.ASSERT(false, "CANT login. Failed to show achievements");
					}
				});
			}
		}
		
		/// <summary>
		/// Same flow as the leaderboard overload, with the action run only after the achievements
		/// UI is shown.
		/// </summary>
		public void ShowAchievementsWithLogin(System.Action action = null)
		{
			if (isLogin) {
				Social.ShowAchievementsUI ();
				if(action != null) {
					action();
				}
			} else {
				Login(success=>{
					if(success) {
						Social.ShowAchievementsUI();
						if(action != null) {
							action();
						}
					} else {
						KDebug.ASSERT(false, "CANT login. Failed to show achievements");
					}
				});
			}
		}
		
		/// <summary>Show the achievement</summary>
		public void ShowAchievements ()
		{
			if (!Social.localUser.authenticated) {
				KDebug.ASSERT (false, "NOT authenticated. Failed to show achievements");
				return;
			}
			
			Social.ShowAchievementsUI ();
		}

		/// <summary>
		/// アチーブメントリセット確認ダイアログのコールバック
		/// </summary>
		/// <param name="param">リセットを確認するダイアログで押されたボタンの情報</param>
		private void CallbackResetAchievements( string param )
		{
			if( "1".Equals( param ) == false  )
			{
				return;
			}
		}
		
		/// <summary>
		/// デバッグ用のメソッド. GameCenterのアチーブメントをリセットする.
		/// </summary>
		public void RestAllAchievements()
		{
			// When authenticated, it passes this GameObject and the string
			// "CallbackResetAchievements" to Native.ShowDialogWithOKCacel, so that method's name
			// must stay in step with the string.
			if (!Social.localUser.authenticated) {
				Debug.Log ("NOT authenticated. Failed to rest achievements");
				return;
			}
			
			// 確認ダイアログ
			Native.ShowDialogWithOKCacel ("GameCenter", "Reset ALL Achievements ?", this.gameObject, "CallbackResetAchievements");
		}
		
		/// <summary>scoreを報告します</summary>
		public void ReportScore (string leaderboardID, long score, System.Action<bool> resultCB = null)
		{
			if (!Social.localUser.authenticated) {
				KDebug.ASSERT (false, "NOT authenticated. Failed to report score");
				return;
			}
			
			// Note that Social.ReportScore takes the score before the leaderboard ID, the reverse
			// of this method's parameter order.
			Social.ReportScore(score, leaderboardID, resultCB);
		}
		
		/// <summary>to report progress
		/// </summary>
		public void ReportProgress (string achievementID, double percentage = 100.0f ,System.Action<bool> resultCB = null, bool bannerflg = false)
		{
			// The percentage defaults to 100.0, which reports the achievement as fully completed.
			if (!Social.localUser.authenticated) {
				KDebug.ASSERT (false, "NOT authenticated. Failed to report progress");
				return;
			}
			
			
			Debug.Log ("Try to report achievement " + achievementID + " with " + percentage);
			Social.ReportProgress(achievementID, percentage, resultCB);
		}
		
		/// <summary>to increment progress
		/// To increase progress .
		/// </summary>
		public void ReportIncrementalProcess(string achievementID, int deltaPercentage ,System.Action<bool> resultCB = null)
		{
			if (!Social.localUser.authenticated) {
				KDebug.ASSERT (false, "NOT authenticated. Failed to report progress");
				return;
			}
			
			
			((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement(achievementID, deltaPercentage, resultCB);
		}
	}
}
