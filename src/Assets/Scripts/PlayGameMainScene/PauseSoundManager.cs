/*
 * Shows and hides the pause sound panel and sets the SE and BGM button sprites from DataManager's
 * stored settings. Awake hides the panel and takes the popup behaviour from this object's
 * Animator. ShowPauseSoundView turns the panel on before playing open, but only plays close when
 * hiding. The panel is switched off later in OnAnimationEnd, which checks inOpen so that it hides
 * only after a close.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseSoundManager : SingletonMonoBehaviour<PauseSoundManager> {
	public GameObject Panel;
	public Animator PanelAnimator;
	private PausePopUpStateContoller pauseStateController;

	private bool inOpen = false;

	public Button SEButton;
	public Image SEButtonImage;
	public Sprite SESpriteOn;
	public Sprite SESpriteOff;

	public Button BGMButton;
	public Image BGMButtonImage;
	public Sprite BGMSpriteOn;
	public Sprite BGMSpriteOff;

	void Awake(){
		Panel.SetActive (false);
		pauseStateController = GetComponent<Animator> ().GetBehaviour<PausePopUpStateContoller> ();

		ResetButtonImages ();
	}

	public void ShowPauseSoundView(bool open = true) {
		if (open) {
			Panel.SetActive (true);
			pauseStateController.Execute (PausePopUpStateContoller.AnimationName.open);
		} else {
			pauseStateController.Execute (PausePopUpStateContoller.AnimationName.close);
		}
		inOpen = open;
	}

	// flg OnAnimationEnd
	public void OnAnimationEnd() {
		// closeのときだけ
		if (!inOpen) {
			Panel.SetActive (false);
		}
	}

	#region ボタンのリセット
	public void ResetButtonImages(){
		bool semute = DataManager.GetSEOn();
		bool bgmmute = DataManager.GetBGMOn();

		// When on, the button shows the on sprite and its pressed state shows the off sprite,
		// previewing the toggle; the BGM branch below follows the same rule.
		if (semute == true) {
			SEButtonImage.sprite = SESpriteOn;
			SpriteState sp = new SpriteState ();
			sp.pressedSprite = SESpriteOff;
			SEButton.spriteState = sp;
		} else {
			SEButtonImage.sprite = SESpriteOff;
			SpriteState sp = new SpriteState ();
			sp.pressedSprite = SESpriteOn;
			SEButton.spriteState = sp;
		}
		if (bgmmute == true) {
			BGMButtonImage.sprite = BGMSpriteOn;
			SpriteState sp = new SpriteState ();
			sp.pressedSprite = BGMSpriteOff;
			BGMButton.spriteState = sp;
		} else {
			BGMButtonImage.sprite = BGMSpriteOff;
			SpriteState sp = new SpriteState ();
			sp.pressedSprite = BGMSpriteOn;
			BGMButton.spriteState = sp;
		}


	}
	#endregion
}
