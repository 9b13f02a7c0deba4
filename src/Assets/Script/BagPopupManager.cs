/*
 * Drives the item exchange popup. ShowExchangeInquiryView fills in the icons and price and plays
 * the open animation. ShowCompleteView switches the same panel to a completion state with an OK
 * button. ShowCompleteViewOff plays the close animation. The inOpen flag is shared with
 * OnAnimationEnd, which deactivates the panel and mask only after a close, so the panel stays
 * visible while it animates out.
 */
using UnityEngine;
using UnityEngine.UI;

public class BagPopupManager : SingletonMonoBehaviour<BagPopupManager>
{

    public GameObject Panel;
    public GameObject Mask;
    public Animator PanelAnimator;
    public Image Icon;
    public Image Icon_Text;
    public Text Text;
    public Text Text_complete;
    public GameObject ExchangeButton;
    public GameObject CancelButton;
    public GameObject OKButton;

	/// <summary>
	/// Taken from this object's Animator in Awake; every show and hide goes through it.
	/// </summary>
	private InquiryStateContoller inquiryStateController;
    /// <summary>
    /// True after an open request; OnAnimationEnd reads it to decide whether to hide the panel.
    /// </summary>
    private bool inOpen;

    public BagItem BagItem;

    /// <summary>
    /// Icons sit left of center in the inquiry view and at x = 0 in the completion view, at the
    /// same heights.
    /// </summary>
    private Vector3 icon_pos_org = new Vector3(-64.0f,129.0f,0.0f);
	private Vector3 icon3_pos_org = new Vector3(-64.0f,18.34f,0.0f);

    private Vector3 icon_pos_center = new Vector3(0.0f,129.0f,0.0f);
    private Vector3 icon3_pos_center = new Vector3(0.0f,18.34f,0.0f);

    void Awake()
    {
        Mask.SetActive(false);
        Panel.SetActive(false);
		inquiryStateController = GetComponent<Animator>().GetBehaviour<InquiryStateContoller>();
        Text_complete.text = Constant.TEXT_ITEM_EXCHAMGE_COMPLETE;
    }

    public void ShowExchangeInquiryView(BagItem bi, bool open = true)
    {
        Icon.gameObject.transform.localPosition = icon_pos_org;
        Icon_Text.gameObject.transform.localPosition = icon3_pos_org;

        this.BagItem = bi;
        ExchangeButton.SetActive(true);
        CancelButton.SetActive(true);
        OKButton.SetActive(false);
        Text.transform.parent.gameObject.SetActive(true);

        if (open)
        {
	        SoundManager.Instance.runSe(SoundManager.SE_ID.se_result_window_open);

            OKButton.SetActive(false);
            Text.gameObject.SetActive(true);
            Text_complete.gameObject.SetActive(false);
            Icon.sprite =bi.Icon.sprite;
            Icon_Text.sprite =bi.Icon_text.sprite;

            Icon.SetNativeSize();
            Icon_Text.SetNativeSize();
           	// The price is shown with a counter suffix, for example a price of 30 shows as 30枚.
           	Text.text = string.Format ("{0}枚",bi.Price);

            Mask.SetActive(true);
            Panel.SetActive(true);
			inquiryStateController.Execute(InquiryStateContoller.AnimationName.open);
        }
        else
        {
			// This only starts the animation; Panel and Mask stay active until OnAnimationEnd sees
			// inOpen false.
			inquiryStateController.Execute(InquiryStateContoller.AnimationName.close);
        }
        inOpen = open;
    }



    public void ShowCompleteView()
    {
        Icon.gameObject.transform.localPosition = icon_pos_center;
        Icon_Text.gameObject.transform.localPosition = icon3_pos_center;

        // Set before the open animation so that a pending OnAnimationEnd from the earlier close
        // does not hide the reopened panel.
        inOpen = true;
        Mask.SetActive(true);
        Panel.SetActive(true);
	    ExchangeButton.SetActive(false);
	    CancelButton.SetActive(false);
	    OKButton.SetActive(true);
        Text.transform.parent.gameObject.SetActive(false);


	    OKButton.SetActive(true);
	    Text.gameObject.SetActive(false);
	    Text_complete.gameObject.SetActive(true);
		inquiryStateController.Execute(InquiryStateContoller.AnimationName.open);

	    Text.text = Constant.TEXT_ITEM_EXCHAMGE_COMPLETE;

        if(BagManager.Instance.Panel.activeInHierarchy)
        {
            BagManager.Instance.RefreshPage();
        }
        else
        {
            ShopManager.Instance.RefreshPage();
        }
    }

    public void ShowCompleteViewOff()
    {
        inquiryStateController.Execute(InquiryStateContoller.AnimationName.close);
        inOpen = false;
    }

    public void OnAnimationEnd()
    {
        if (!inOpen)
        {
            Panel.SetActive(false);
            Mask.SetActive(false);
        }
    }
    /// <summary>
    /// Treats the back key as a close of whichever view is showing.
    /// </summary>
    public void AndroidBackButton()
    {
        ShowCompleteViewOff();

    }
}
