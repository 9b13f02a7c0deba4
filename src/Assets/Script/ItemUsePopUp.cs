/*
 * Popup that shows either a single-cookie or a cookie-box icon with its label. Show(true) sets the
 * sprites, activates the mask and panel and plays the open animation. Show(false) only plays the
 * close animation, and OnAnimationEnd deactivates both objects afterwards because inOpen is then
 * false.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUsePopUp : SingletonMonoBehaviour<ItemUsePopUp>
{

    public GameObject Panel;
    public GameObject Mask;
    public Animator PanelAnimator;
	public Image Icon;
    public Image Icon_Text;
	
	private InquiryStateContoller inquiryStateController;
    /// <summary>
    /// Holds the last Show request; OnAnimationEnd reads it to decide whether to hide the objects.
    /// </summary>
    private bool inOpen;

    public Sprite CookieSprite;
    public Sprite CookieTextSprite;

    public Sprite CookieBoxSprite;
    public Sprite CookieBoxTextSprite;

    void Awake()
    {
        Mask.SetActive(false);
        Panel.SetActive(false);
		inquiryStateController = GetComponent<Animator>().GetBehaviour<InquiryStateContoller>();
    }

    public void Show(bool open = true, bool cookieOne = false)
    {
        if (open)
        {
	        SoundManager.Instance.runSe(SoundManager.SE_ID.se_result_window_open);

            if(cookieOne)
            {
                Icon.sprite = CookieSprite;
                Icon_Text.sprite = CookieTextSprite;
            }
            else
            {
                Icon.sprite = CookieBoxSprite;
                Icon_Text.sprite = CookieBoxTextSprite;
            }

            // Resizes each Image to the sprite just chosen, since the same Image shows both icon
            // sets.
            Icon.SetNativeSize();
            Icon_Text.SetNativeSize();
            
            Mask.SetActive(true);
            Panel.SetActive(true);
			inquiryStateController.Execute(InquiryStateContoller.AnimationName.open);
        }
        else
        {
			inquiryStateController.Execute(InquiryStateContoller.AnimationName.close);
        }
        // Set after the animation call. An open request made before a close finishes overwrites
        // it, so OnAnimationEnd then leaves the panel visible.
        inOpen = open;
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
    /// Closes the popup the same way as the back button; the cookie flag has no effect when
    /// closing.
    /// </summary>
    public void AndroidBackButton()
    {
        Show(false,false);

    }
}
