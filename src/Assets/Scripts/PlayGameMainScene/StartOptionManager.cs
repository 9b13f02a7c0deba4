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
		StartDashCnt.text = string.Format ("×{0}", DataManager.GetItemNum (DataManager.ItemName.Hachimaki));
		ReviveCnt.text = string.Format ("×{0}", DataManager.GetItemNum (DataManager.ItemName.Drink));
		ScoreUpCnt.text = string.Format ("×{0}", DataManager.GetItemNum (DataManager.ItemName.Energy));
	}

	public void OnClickStartDashButton ()
	{
		PlaySceneManager psm = SingletonMonoBehaviour<PlaySceneManager>.Instance;
		if (!psm.StartDashFlg && BagManagerBase<BagManager>.UseBagItem (DataManager.ItemName.Hachimaki)) {
			psm.StartDashFlg = true;
			SingletonMonoBehaviour<PlaySceneBagItemManager>.Instance.SetStartDashOn ();
			refreshCount ();
		}
	}

	public void OnClickReviveButton ()
	{
		if (!reviveUsed && BagManagerBase<BagManager>.UseBagItem (DataManager.ItemName.Drink)) {
			reviveUsed = true;
			SingletonMonoBehaviour<PlaySceneManager>.Instance.ReviveCount++;
			SingletonMonoBehaviour<PlaySceneBagItemManager>.Instance.SetReviveOn ();
			refreshCount ();
		}
	}

	public void OnClickScoreUpButton ()
	{
		PlaySceneManager psm = SingletonMonoBehaviour<PlaySceneManager>.Instance;
		if (!psm.ScoreUpFlg && BagManagerBase<BagManager>.UseBagItem (DataManager.ItemName.Energy)) {
			psm.ScoreUpFlg = true;
			SingletonMonoBehaviour<PlaySceneBagItemManager>.Instance.SetScoreUpOn ();
			refreshCount ();
		}
	}
}
