using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// プレイ開始前のアイテム選択(スタートダッシュ、復活、スコアアップ)。どれも1回のプレイで1つまで
/// </summary>
public class StartOptionManager : SingletonMonoBehaviour<StartOptionManager>
{
	public GameObject Panel;
	public Text StartDashCnt;
	public Text ReviveCnt;
	public Text ScoreUpCnt;

	private PopUpStateContoller popupStateController;
	private bool reviveUsed;

	void Awake ()
	{
		Panel.SetActive (false);
		popupStateController = GetComponent<Animator> ().GetBehaviour<PopUpStateContoller> ();
	}

	public void Show ()
	{
		Panel.SetActive (true);
		refreshCount ();
	}

	public void ExecuteCloseAnimation ()
	{
		popupStateController.Execute (PopUpStateContoller.AnimationName.close);
	}

	public void OnAnimationEnd ()
	{
		Panel.SetActive (false);
	}

	void refreshCount ()
	{
		// Hachimaki is the start dash, Drink the revive and Energy the score up.
		StartDashCnt.text = string.Format ("×{0}", DataManager.GetItemNum (DataManager.ItemName.Hachimaki));
		ReviveCnt.text = string.Format ("×{0}", DataManager.GetItemNum (DataManager.ItemName.Drink));
		ScoreUpCnt.text = string.Format ("×{0}", DataManager.GetItemNum (DataManager.ItemName.Energy));
	}

	public void OnClickStartDashButton ()
	{
		PlaySceneManager psm = PlaySceneManager.Instance;
		// The flag is checked first, so a second tap spends nothing. The item is used up only
		// while the flag is still off.
		if (!psm.StartDashFlg && BagManager.UseBagItem (DataManager.ItemName.Hachimaki)) {
			psm.StartDashFlg = true;
			PlaySceneBagItemManager.Instance.SetStartDashOn ();
			refreshCount ();
		}
	}

	public void OnClickReviveButton ()
	{
		// reviveUsed belongs to this component and is not reset here, so only one revive can be
		// bought while it lives.
		if (!reviveUsed && BagManager.UseBagItem (DataManager.ItemName.Drink)) {
			reviveUsed = true;
			// Adds to ReviveCount instead of setting a flag.
			PlaySceneManager.Instance.ReviveCount++;
			PlaySceneBagItemManager.Instance.SetReviveOn ();
			refreshCount ();
		}
	}

	public void OnClickScoreUpButton ()
	{
		PlaySceneManager psm = PlaySceneManager.Instance;
		if (!psm.ScoreUpFlg && BagManager.UseBagItem (DataManager.ItemName.Energy)) {
			psm.ScoreUpFlg = true;
			PlaySceneBagItemManager.Instance.SetScoreUpOn ();
			refreshCount ();
		}
	}
}
