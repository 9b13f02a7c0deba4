/*
 * Shows and hides an inquiry panel and its mask, playing open and close animations through a state
 * machine behaviour taken from this object's Animator. When the panel opens, the window-open sound
 * plays. A send request opens the inquiry URL after a 0.5 second delay. The panel and mask are
 * deactivated only once a close animation has finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class InquiryManager : SingletonMonoBehaviour<InquiryManager>
{

	public GameObject Panel;
	public GameObject Mask;
	public Animator PanelAnimator;
	InquiryStateContoller inquiryStateController;
	public bool Open;

	private void Awake()
	{
		Mask.SetActive(false);
		Panel.SetActive(false);
		inquiryStateController = GetComponent<Animator>().GetBehaviour<InquiryStateContoller>();
	}

	public void ShowInquiryView(bool open = true)
	{
		if (open)
		{
			SoundManager.Instance.runSe(SoundManager.SE_ID.se_result_window_open);
			Mask.SetActive(true);
			Panel.SetActive(true);
			inquiryStateController.Execute(InquiryStateContoller.AnimationName.open);
		}
		else
		{
			inquiryStateController.Execute(InquiryStateContoller.AnimationName.close);
		}
		// Set after the animation starts, so OnAnimationEnd can tell a finished close from a
		// finished open.
		Open = open;
	}

	public void SendInquiryData()
	{
		GameManager.Instance.OpenURLWithDelay(URLManager.GetInquiryURL(), 0.5f);
	}

	/// <summary>
	/// After an open this does nothing, so the panel stays visible until a close animation ends.
	/// </summary>
	public void OnAnimationEnd()
	{
		if (!Open)
		{
			Panel.SetActive(false);
			Mask.SetActive(false);
		}
	}
}
