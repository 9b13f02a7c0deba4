/*
 * Shows a yes/no popup message and stores caller-supplied callbacks that the yes and no buttons
 * later invoke. ShowMessage activates the mask and panel, sets the text and plays the open
 * animation. HideMessage plays the close animation, and OnAnimationEnd deactivates the objects
 * only when Open is false. Neither button closes the popup itself; HideMessage has to be called to
 * do that.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagePopUpManager : SingletonMonoBehaviour<MessagePopUpManager>
{
	public delegate void OnClickYes();
	public delegate void OnClickNo();

	public GameObject Panel;
	public GameObject Mask;
	public Text Text;
	public Animator PanelAnimator;
	PopUpStateContoller popupStateController;
	public bool Open;
	OnClickYes onClickYes;
	OnClickNo onClickNo;

	private void Awake()
	{
		Mask.SetActive(false);
		Panel.SetActive(false);
		popupStateController = GetComponent<Animator>().GetBehaviour<PopUpStateContoller>();
	}

	/// <summary>
	/// Each call replaces both stored callbacks.
	/// </summary>
	public void ShowMessage(string text, OnClickYes onYes, OnClickNo onNo)
	{
		Mask.SetActive(true);
		Panel.SetActive(true);
		Text.text = text;
		onClickYes = onYes;
		onClickNo = onNo;
		SoundManager.Instance.runSe(SoundManager.SE_ID.se_result_window_open);
		popupStateController.Execute(PopUpStateContoller.AnimationName.open);
		Open = true;
	}

	public void HideMessage()
	{
		popupStateController.Execute(PopUpStateContoller.AnimationName.close);
		Open = false;
	}

	public void OnAnimationEnd()
	{
		if (!Open)
		{
			Panel.SetActive(false);
			Mask.SetActive(false);
		}
	}

	/// <summary>
	/// Calls the onYes passed to the latest ShowMessage, so ShowMessage must have run with a
	/// non-null onYes.
	/// </summary>
	public void OnClickYesButton()
	{
		onClickYes();
	}

	/// <summary>
	/// Calls the onNo from the latest ShowMessage, under the same precondition.
	/// </summary>
	public void OnClickNoButton()
	{
		onClickNo();
	}
}
