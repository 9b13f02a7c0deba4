/*
 * Runs a yes/no dialog whose Yes leads to a Twitter share. A Yes or No tap starts the close
 * animation and records the choice in isYesClicked. OnAnimationEnd then hides the panel and, only
 * after Yes, calls TwitterShare and starts RecoveryHart. RecoveryHart waits one second, stores the
 * current time through DataManager.SetHartTime and SetTWTimeNow, and shows a completion message.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MessageYesNoManager : SingletonMonoBehaviour<MessageYesNoManager>
{
    public GameObject Panel;
    public GameObject Mask;
    public Animator PanelAnimator;
    public GameObject YesButton;
    public GameObject NoButton;

    public Text Text;

    private InquiryStateContoller inquiryStateController;
    private bool inOpen;

    /// <summary>
    /// Reset on each open so that a Yes from an earlier dialog does not trigger another share.
    /// </summary>
    private bool isYesClicked;

    void Awake()
    {
        Mask.SetActive(false);
        Panel.SetActive(false);
        inquiryStateController = GetComponent<Animator>().GetBehaviour<InquiryStateContoller>();
    }

    public void ShowExchangeInquiryView(string msg, bool open)
    {
        if (open)
        {
            isYesClicked = false;
            Text.text = msg;
            Mask.SetActive(true);
            Panel.SetActive(true);
            inquiryStateController.Execute(InquiryStateContoller.AnimationName.open);
        }
        else
        {
            inquiryStateController.Execute(InquiryStateContoller.AnimationName.close);
        }
        inOpen = open;
    }

    public void OnAnimationEnd()
    {
        // Open animations also end here; inOpen keeps them from hiding the panel.
        if (!inOpen)
        {
            Panel.SetActive(false);
            Mask.SetActive(false);

            if(isYesClicked)
            {
                GameManager.Instance.TwitterShare();
                StartCoroutine(RecoveryHart());
            }
        }
    }
    /// <summary>
    /// Works like OnButtonClicked but is keyed by a string: only "Yes" sets the flag, and any other
    /// name just closes.
    /// </summary>
    public void BtnAct(string name)
    {
        inquiryStateController.Execute(InquiryStateContoller.AnimationName.close);
        inOpen = false;
        
        if(name.Equals("Yes"))
        {
            isYesClicked = true;
        }
        else if(name.Equals("No"))
        {
        }
    }

    public void OnYesButtonClicked()
    {
        OnButtonClicked(true);
    }

    public void OnNoButtonClicked()
    {
        OnButtonClicked(false);
    }

    /// <summary>
    /// The back key counts as No, so it closes without sharing.
    /// </summary>
    public void AndroidBackButton()
    {
        OnButtonClicked(false);
    }

    private void OnButtonClicked(bool isYes)
    {
        inquiryStateController.Execute(InquiryStateContoller.AnimationName.close);
        inOpen = false;
        if (isYes)
        {
            isYesClicked = true;
        }
        else
        {
        }
    }

    IEnumerator RecoveryHart()
    {
        yield return new WaitForSeconds(1);

        DataManager.SetHartTime(System.DateTime.Now);
        DataManager.SetTWTimeNow();

        SoundManager.Instance.runSe(SoundManager.SE_ID.se_result_window_open);
        MessageCanvasManager.Instance.ShowMessage(Constant.TEXT_NO_HEART_TWITTER_COMPLETE);
        yield return null;
    }
}
