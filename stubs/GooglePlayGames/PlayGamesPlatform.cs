// Stand-in for the Google Play Games plug-in: signs a local player in with no network, keeps reported
// scores and achievement progress in memory, and prints them when the leaderboard or achievements UI is asked for.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly BasicApi.PlayGamesLocalUser user = new BasicApi.PlayGamesLocalUser();
		readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
		readonly SortedDictionary<string, double> progress = new SortedDictionary<string, double>();

		static PlayGamesPlatform()
		{
			Engine.OnReset += () => instance = null;
		}

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		// サインインしていなければ失敗を返す
		bool Check(Action<bool> callback)
		{
			if (user.authenticated) return true;
			if (callback != null) callback(false);
			return false;
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!Check(callback)) return;
			long best;
			if (!scores.TryGetValue(board, out best) || score > best) scores[board] = score;
			Debug.Log("Social: score " + score + " reported to " + board);
			if (callback != null) callback(true);
		}

		public void ReportProgress(string achievementID, double percent, Action<bool> callback)
		{
			if (!Check(callback)) return;
			double now;
			if (!progress.TryGetValue(achievementID, out now) || percent > now) progress[achievementID] = Math.Min(percent, 100.0);
			Debug.Log("Social: achievement " + achievementID + " at " + progress[achievementID] + "%");
			if (callback != null) callback(true);
		}

		/// <summary>
		/// Adds the steps straight onto the stored percentage. The plug-in instead counts steps
		/// against the achievement's own total step count.
		/// </summary>
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			double now;
			progress.TryGetValue(achievementID, out now);
			ReportProgress(achievementID, now + steps, callback);
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Social: leaderboard" + (scores.Count == 0 ? " (no scores)" : ""));
			foreach (var kv in scores) Debug.Log("Social:   " + kv.Key + " " + kv.Value);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Social: achievements" + (progress.Count == 0 ? " (none)" : ""));
			foreach (var kv in progress) Debug.Log("Social:   " + kv.Key + " " + kv.Value + "%");
		}

		public void SignOut()
		{
			user.authenticated = false;
			Debug.Log("Social: signed out");
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	// ネットワークなしで端末のプレイヤーとしてサインインする
	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Social: signed in as the local player");
			if (callback != null) callback(true);
		}
	}
}
