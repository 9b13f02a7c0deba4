/*
 * Runs the pause popup. Pause freezes time and opens the panel, while Resume and Retire close it.
 * OnAnimationEnd hides the panel and mask only after a close animation. inOpen records which way
 * the popup last went, and it blocks a second Pause while the popup is open.
 */
using UnityEngine;

public class PauseManager : SingletonMonoBehaviour<PauseManager>
{

	public GameObject Panel;
	public GameObject Mask;

	public Animator PanelAnimator;
	private PausePopUpStateContoller pauseStateController;

	public bool inOpen = false;


	void Awake(){
		Mask.SetActive (false);
		Panel.SetActive (false);
		// The popup's state machine behaviour is looked up on this object's Animator.
		pauseStateController = GetComponent<Animator> ().GetBehaviour<PausePopUpStateContoller> ();
	}
	
	public void ShowPauseView(bool open = true) {
		if (open) {
			SoundManager.Instance.runSe (SoundManager.SE_ID.se_result_window_open);
			Mask.SetActive (true);
			Panel.SetActive (true);
			pauseStateController.Execute (PausePopUpStateContoller.AnimationName.open);
		} else {
			// Closing only starts the animation; the panel stays active until OnAnimationEnd.
			pauseStateController.Execute (PausePopUpStateContoller.AnimationName.close);
		}
		inOpen = open;
	}

	// flg OnAnimationEnd
	public void OnAnimationEnd() {
		// closeのときだけ
		if (!inOpen) {
			Panel.SetActive (false);
			Mask.SetActive (false);
		}
	}


	#region ボタンイベント
	public void Pause() {
		// 開いている状態はだめ
		if (inOpen) {
			return;
		}
		// プレイ中のみ
		if (PlaySceneManager.Instance.GameState != GameState.PLAYGAME_MAIN) {
			return;
		}
		// カウントダウンを止める
		CountDownManager.Instance.StopAnimation ();

		// Stops time-scaled play until the time scale is set back.
		Time.timeScale = 0;
		ShowPauseView ();
	}

	public void Resume() {
		ShowPauseView (false);
		// カウントダウンを動かす
		CountDownManager.Instance.StopAnimation();
		CountDownManager.Instance.ExecuteAnimation();
	}

	public void Retire() {
		
		// Closes the popup, resets the time scale that Pause set to 0, spends a full stamina bar
		// and marks the run as retired.
		ShowPauseView (false);
		// ゲームを再開する
		Time.timeScale = 1;

		// リタイアしたフラグを立てる
		StaminaManager.Instance.DecStamina
		(StaminaManager.Instance.MaxStamina);
		PlaySceneManager.Instance.Retired = true;

	}
	#endregion
}
