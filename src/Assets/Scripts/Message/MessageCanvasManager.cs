/*
 * Shows a text message in an animated panel and hides it once the close animation ends.
 * ShowMessage makes Panel2 visible and then opens the view with the text. BtnAct("0"), which Exit
 * also calls, plays the button sound and starts the close. OnAnimationEnd then deactivates Panel2,
 * Panel and Mask.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageCanvasManager : SingletonMonoBehaviour<MessageCanvasManager>
{
	public GameObject Panel2;

    public GameObject Panel;
    public GameObject Mask;
	public Animator PanelAnimator;
	public Text Text_Message;

    public virtual void SetPanelVisable(bool flg)
    {
        Panel2.SetActive(flg);
	}

	private bool inOpen;

	private void Awake()
	{
		Mask.SetActive(false);
		Panel.SetActive(false);
	}

	/// <summary>
	/// The message is ignored when closing.
	/// </summary>
	public void ShowInquiryView(string msg,bool open = true)
	{
		if (open)
		{
			Text_Message.text = msg;
			Mask.SetActive(true);
			Panel.SetActive(true);
			PanelAnimator.Play("open");
		}
		else
		{
			PanelAnimator.Play("close");
		}
		inOpen = open;
	}

	/// <summary>
	/// Only a finished close, where inOpen is false, hides the objects; a finished open leaves them
	/// shown.
	/// </summary>
	public void OnAnimationEnd()
	{
		if (!inOpen)
		{
            SetPanelVisable(false);
            Panel.SetActive(false);
			Mask.SetActive(false);
		}
	}


	public void ShowMessage(string msg)
	{
        SetPanelVisable(true);
		ShowInquiryView(msg);
	}

	/// <summary>
	/// Only the name "0" has an action; any other name does nothing.
	/// </summary>
	public void BtnAct(string name)
	{
		switch (name)
		{
			case "0":
				SoundManager.RunButtonSE(true);
				ShowInquiryView(string.Empty, false);
				break;
		}
	}
	
	public void Exit()
	{
		BtnAct("0");
	}

}
