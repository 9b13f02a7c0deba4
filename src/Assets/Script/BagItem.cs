using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バッグのアイテム1件(プレハブ)。ShopItemはこれを継承する
/// </summary>
public class BagItem : MonoBehaviour {

	public DataManager.ItemName ItemName;
	public Image Icon;
	public Image Icon_text;
	public Text Text1;//説明文
	public Text Text2;//個数
	public int Price;
	public int CNT;
	public Button BtnUse;

	private bool usableInBag;

	/// <summary>
	/// flg decides whether the item can be used from the bag. The use button is refreshed from cnt.
	/// </summary>
	public virtual void Init (DataManager.ItemName name, Sprite icon, Sprite icon_text, string t1, int price, int cnt, bool flg = false)
	{
		ItemName = name;
		Icon.sprite = icon;
		Icon_text.sprite = icon_text;
		Icon.SetNativeSize ();
		Icon_text.SetNativeSize ();
		Text1.text = t1;
		// Count with the 個 counter suffix, e.g. 3 becomes "3個".
		Text2.text = string.Format ("{0}個", cnt);
		Price = price;
		CNT = cnt;
		usableInBag = flg;
		RefreshButton ();
	}

	//持っているアイテムだけ使用ボタンを出す
	protected virtual void RefreshButton ()
	{
		// Hidden at zero count. Subclasses may override this to show other buttons.
		BtnUse.gameObject.SetActive (CNT > 0);
	}

	//使用ボタン: クッキーは体力を一つ、クッキーボックスは全回復。それ以外はプレイ開始時に使う
	public void OnClickUse ()
	{
		SoundManager.RunButtonSE ();
		if (!usableInBag) {
			MyPageManager.Instance.ShowMessage (Constant.TEXT_USE_ITEM_ALERT);
			return;
		}
		if (MyPageManager.Instance.IsHeartFull ()) {
			MyPageManager.Instance.ShowMessage (Constant.TEXT_USE_ITEM_ERROR);
			return;
		}

		// Any usable item other than Cookie restores all hearts.
		if (ItemName == DataManager.ItemName.Cookie) {
			MyPageManager.Instance.RecoverOneHeartByItem ();
			MyPageManager.Instance.ShowMessage (Constant.TEXT_USE_ITEM_COMPLETE);
		} else {
			MyPageManager.Instance.RecoverAllHeartByItem ();
			MyPageManager.Instance.ShowMessage (Constant.TEXT_USE_ITEM_COMPLETE2);
		}
		BagManager.Instance.RefreshPage ();
	}

	//交換ボタン: 購入の確認を出す
	public void OnClickExchange ()
	{
		SoundManager.RunButtonSE ();
		BagPopupManager.Instance.ShowExchangeInquiryView (this, true);
	}
}
