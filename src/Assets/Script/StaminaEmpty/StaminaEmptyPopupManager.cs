/*
 * Runs the popup shown when hearts run out, which offers a cookie, a cookie box and a third option
 * gated by CheckTwitter. Show(true) chooses a use or buy group for each item, activates the panel
 * and plays the open animation. Show(false) only plays the close animation. OnAnimationEnd then
 * hides the panel and mask, based on the inOpen flag that Show set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class StaminaEmptyPopupManager : SingletonMonoBehaviour<StaminaEmptyPopupManager> {
	public GameObject Panel;
	public GameObject Mask;
	public Animator PanelAnimator;
	private InquiryStateContoller inquiryStateController;
	/// <summary>
	/// Last value passed to Show. OnAnimationEnd reads it to tell a finished close from a finished
	/// open.
	/// </summary>
	private bool inOpen = false;

	public GameObject CookieBuyGroupe;
	public GameObject CookieBoxBuyGroupe;
	public GameObject TwitterDisableGroupe;
	public GameObject CookieUseGroupe;
	public GameObject CookieBoxUseGroupe;
	public GameObject TwitterEnableGroupe;

	public Text CookieCnt;
	public Text CookieBoxCnt;
	public Text CookiePrice;
	public Text CookieBoxPrice;

	void Awake(){
		Mask.SetActive (false);
		Panel.SetActive(false);
		// Show needs this InquiryStateContoller behaviour on this object's Animator to run its
		// animations.
		inquiryStateController =  GetComponent<Animator>().GetBehaviour<InquiryStateContoller> ();
	}

	public void Show(bool open = true){
		if (open) {
			SoundManager.Instance.runSe (SoundManager.SE_ID.se_result_window_open);
			setItemView();
			Mask.SetActive(true);
			Panel.SetActive (true);
			inquiryStateController.Execute (InquiryStateContoller.AnimationName.open);
			// Counts are always refreshed. Prices are set only in MyPageScene; elsewhere they keep
			// their earlier text.
			UpdatePriceAndCnt();
		} else {
			// Closing leaves the panel active until OnAnimationEnd hides it.
			inquiryStateController.Execute (InquiryStateContoller.AnimationName.close);
		}
		inOpen = open;
	}

	/// <summary>
	/// Each pair shows exactly one group. For example, 2 cookies shows CookieUseGroupe, while 0
	/// shows CookieBuyGroupe.
	/// </summary>
	void setItemView(){
		if (DataManager.GetItemNum (DataManager.ItemName.Cookie) > 0) {
			CookieBuyGroupe.SetActive(false);
			CookieUseGroupe.SetActive(true);
		}
		else {
			CookieBuyGroupe.SetActive(true);
			CookieUseGroupe.SetActive(false);
		}
		
		if (DataManager.GetItemNum (DataManager.ItemName.CookieBox) > 0) {
			CookieBoxBuyGroupe.SetActive(false);
			CookieBoxUseGroupe.SetActive(true);
		}
		else {
			CookieBoxBuyGroupe.SetActive(true);
			CookieBoxUseGroupe.SetActive(false);
		}

		if (CheckTwitter ()) {
			TwitterDisableGroupe.SetActive(false);
			TwitterEnableGroupe.SetActive(true);
		}
		else {
			TwitterDisableGroupe.SetActive(true);
			TwitterEnableGroupe.SetActive(false);
		}
	}
	
	public void OnAnimationEnd() {
		if( !inOpen )
		{
			Panel.SetActive (false);
			Mask.SetActive(false);
		}
	}

	public void AndroidBackButton(){
		Show (false);
	}

	/// <summary>
	/// True only when more than 24 hours have passed since the stored TW time. For example, 24h01m
	/// returns true, and exactly 24h returns false.
	/// </summary>
	private bool CheckTwitter(){
		bool result = false;
		DateTime target = DataManager.GetTWTime ();
		TimeSpan ts = DateTime.Now.Subtract (target);
		TimeSpan interval = new TimeSpan (24, 0, 0);
		if (ts > interval) {
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Show(false) starts the close animation before the heart is recovered, the item is used and
	/// the item-use popup opens. The cookie-box handler follows the same order.
	/// </summary>
	public void OnClickCookieButton(){
		Show (false);
		GameManager.Instance.RecoverHeart (1);
		DataManager.UseItem (DataManager.ItemName.Cookie);
		ItemUsePopUp.Instance.Show (true, true);
	}

	public void OnClickCookieBoxButton(){
		Show (false);
		GameManager.Instance.RecoverAllHeart ();
		DataManager.UseItem (DataManager.ItemName.CookieBox);
		ItemUsePopUp.Instance.Show (true, false);
	}
	
	public void OnClickTwitterButton(){
		Show (false);
		MessageYesNoManager.Instance.ShowExchangeInquiryView (Constant.TEXT_NO_HEART_INQUIRE_TWITTER, true);
	}

	/// <summary>
	/// Stamps both stored times with now, waits one second, then plays the open sound and shows the
	/// completion message.
	/// </summary>
	IEnumerator RecoveryHart(){
		DataManager.SetHartTime (DateTime.Now);
		DataManager.SetTWTimeNow ();

		yield return new WaitForSeconds( 1f );
		SoundManager.Instance.runSe (SoundManager.SE_ID.se_result_window_open);
		MessageCanvasManager.Instance.ShowMessage(Constant.TEXT_NO_HEART_TWITTER_COMPLETE);
		
		yield return null;
	}

	private void UpdatePriceAndCnt(){
		if (SceneTrasitionManager.Instance.CurrentSceneName == SceneTrasitionManager.SceneName.MyPageScene) 
		{
			CookiePrice.text = string.Format ("{0}枚", BagItemManager.GetBagItemDefintById (DataManager.ItemName.Cookie).BagItemPrice);
			CookieBoxPrice.text = string.Format ("{0}枚", BagItemManager.GetBagItemDefintById (DataManager.ItemName.CookieBox).BagItemPrice);
		}

		// Counts get the suffix 個, so 3 cookies displays as "3個".
		CookieCnt.text = string.Format ("{0}個", DataManager.GetItemNum (DataManager.ItemName.Cookie));
		CookieBoxCnt.text = string.Format ("{0}個", DataManager.GetItemNum (DataManager.ItemName.CookieBox));
	}
}
