/*
 * Keeps each mission's cleared state as a saved 0/1 flag under its MissionID name. It passes that
 * enum value as the index GooglePlaySetting maps to an achievement ID. SendAllMissions first sets
 * the flags for distance and score missions the best records have reached. Then, only while signed
 * in, it reports every set flag and the best score. ClearMission sets and reports one flag.
 * SendAllMissions never sets Other missions, so those rely on ClearMission.
 */
using UnityEngine;
using Garvevik;

/// <summary>
/// ミッション(実績)の達成状況の保持と送信
/// </summary>
public class MissionManager : SingletonMonoBehaviour<MissionManager>
{
	//GooglePlaySettingの実績IDと同じ並び
	public enum MissionID
	{
		jp_co_dortedor_otome_dortedor,		//スタジオのロゴを押した
		jp_co_dortedor_otome_garvevik,		//ポータルのロゴを押した
		jp_co_dortedor_otome_distance_500,
		jp_co_dortedor_otome_distance_1000,
		jp_co_dortedor_otome_distance_3000,
		jp_co_dortedor_otome_score_10000,
		jp_co_dortedor_otome_score_50000,
		jp_co_dortedor_otome_score_100000,
	}

	public enum MissionType
	{
		Other,
		Distance,
		Score,
	}

	public class MISSION_DATA
	{
		public MissionID ID;
		public MissionType Type;
		public long Target;			//達成に必要な距離・スコア
		public string Title;

		public string SaveDataKey { get { return ID.ToString (); } }

		public MISSION_DATA (MissionID id, MissionType type, long target, string title)
		{
			ID = id;
			Type = type;
			Target = target;
			Title = title;
		}
	}

	public MISSION_DATA[] s_aMissionData = {
		new MISSION_DATA (MissionID.jp_co_dortedor_otome_dortedor, MissionType.Other, 0, "スタジオのページを見る"),
		new MISSION_DATA (MissionID.jp_co_dortedor_otome_garvevik, MissionType.Other, 0, "ポータルのページを見る"),
		new MISSION_DATA (MissionID.jp_co_dortedor_otome_distance_500, MissionType.Distance, 500, "500M走る"),
		new MISSION_DATA (MissionID.jp_co_dortedor_otome_distance_1000, MissionType.Distance, 1000, "1000M走る"),
		new MISSION_DATA (MissionID.jp_co_dortedor_otome_distance_3000, MissionType.Distance, 3000, "3000M走る"),
		new MISSION_DATA (MissionID.jp_co_dortedor_otome_score_10000, MissionType.Score, 10000, "スコア10000達成"),
		new MISSION_DATA (MissionID.jp_co_dortedor_otome_score_50000, MissionType.Score, 50000, "スコア50000達成"),
		new MISSION_DATA (MissionID.jp_co_dortedor_otome_score_100000, MissionType.Score, 100000, "スコア100000達成"),
	};

	private GooglePlaySetting setting;

	/// <summary>
	/// A copy that is not the singleton Instance destroys its own object and stops. The kept one
	/// survives scene loads and loads the GooglePlaySetting that the reporting methods read.
	/// </summary>
	public void Awake ()
	{
		//他にMissionManagerが存在した場合、自身を削除する
		if (this != Instance) {
			Destroy (this.gameObject);
			return;
		}
		DontDestroyOnLoad (this.gameObject);
		setting = Resources.Load<GooglePlaySetting> ("GooglePlaySetting");
	}

	public bool GetMissionState (string key)
	{
		// Cleared only when the saved value is exactly 1; a key never saved reads as 0.
		return SaveDataManager.GetInt (key, 0) == 1;
	}

	public int GetMissionClearCnt ()
	{
		int cnt = 0;
		foreach (MISSION_DATA data in s_aMissionData) {
			if (GetMissionState (data.SaveDataKey)) {
				cnt++;
			}
		}
		return cnt;
	}

	public int GetMissionCapacity ()
	{
		return s_aMissionData.Length;
	}

	//次に目指すミッション(未達成の最初のもの)
	private string getNextMissionTitle (MissionType type)
	{
		// Walks in array order. For distance, it gives the 500M title until that flag is set, then
		// 1000M, then 3000M, and the completed text once all three are set.
		foreach (MISSION_DATA data in s_aMissionData) {
			if (data.Type == type && !GetMissionState (data.SaveDataKey)) {
				return data.Title;
			}
		}
		return Constant.TEXT_ALL_MISSION_COMPLETED;
	}

	public string GetNextMissionTitleDistance ()
	{
		return getNextMissionTitle (MissionType.Distance);
	}

	public string GetNextMissionTitleScore ()
	{
		return getNextMissionTitle (MissionType.Score);
	}

	public void ClearMission (MissionID id)
	{
		SaveDataManager.SetInt (id.ToString (), 1);
		if (SocialManager.Instance.isLogin) {
			SocialManager.Instance.ReportProgress (setting.GetAchievementId ((int)id));
		}
	}

	/// <summary>
	/// 記録が届いたミッションを達成にし、サインインしていれば達成済みのミッションとベストスコアを送る
	/// </summary>
	public void SendAllMissions ()
	{
		foreach (MISSION_DATA data in s_aMissionData) {
			// Other missions get 0 and fail the check below. Example: a best distance of 1200 sets
			// the 500 and 1000 flags but not 3000.
			long record = data.Type == MissionType.Distance ? DataManager.GetRunBestDistance () : data.Type == MissionType.Score ? DataManager.GetRunBestScore () : 0;
			if (data.Type != MissionType.Other && record >= data.Target) {
				SaveDataManager.SetInt (data.SaveDataKey, 1);
			}
		}

		if (!SocialManager.Instance.isLogin) {
			return;
		}
		foreach (MISSION_DATA data in s_aMissionData) {
			if (GetMissionState (data.SaveDataKey)) {
				SocialManager.Instance.ReportProgress (setting.GetAchievementId ((int)data.ID));
			}
		}
		// Sends the saved best score, not this run's score, to leaderboard index 0.
		SocialManager.Instance.ReportScore (setting.GetLeaderboardId (0), DataManager.GetRunBestScore ());
	}
}
