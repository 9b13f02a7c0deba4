/*
 * Stores inspector-edited lists of achievement and leaderboard ID strings in an asset, read back
 * by list position.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCenterSetting : ScriptableObject {

	[SerializeField]
	private List<string> achievementList;

	[SerializeField]
	private List<string> leaderboardList;

	/// <summary>
	/// Index is zero-based; out-of-range values make the list indexer throw.
	/// </summary>
	public string GetAchievementId(int index)
	{
		return this.achievementList [index];
	}

	public string GetLeaderboardId(int index)
	{
		return this.leaderboardList [index];
	}
}
