/*
 * Generic base for bag panels: each subclass T gets a lazily found singleton, and showing the
 * panel rebuilds one BagItem UI entry per defined bag item, with held counts and the coin total
 * read from DataManager. The static buy and use helpers only change stored counts, so RefreshPage
 * must run again for the display to follow.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BagManagerBase<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T instance;

	public GameObject Panel;//パネルのオブジェクト
	public GameObject Content;//バッグアイテムリストのオブジェクト
	public GameObject Prefab_BagItem;//バッグアイテムのプレハブ
	public Text CoinCnt;//所持コイン数表示用のテキスト

	public IconItemData[] ItemDataList;//IconItemDataの配列

	protected List<BagItem> BagItemList;//すべてのバッグアイテムのリスト

	/// <summary>
	/// シングルトン用にこのクラスを継承している先でのインスタンスを返す
	/// </summary>
	public static T Instance {
		get {
			// The first access searches the scene for an object of type T and caches it; if none
			// exists an error is logged, null is returned and the search repeats next time.
			if (instance == null) {
				instance = (T)FindObjectOfType (typeof(T));
				if (instance == null) {
					Debug.LogError (typeof(T) + " error");
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// アイテム名から、IconItemDataを返す
	/// </summary>
	private IconItemData getItemData (DataManager.ItemName name)
	{
		IconItemData res = null;
		
		// The loop does not stop at a match, so with duplicate names the last entry wins; null is
		// returned when nothing matches.
		foreach (IconItemData data in ItemDataList) {
			if (data.Name == name) {
				res = data;
			}
		}
		return res;
	}

	/// <summary>
	/// 初期処理
	/// </summary>
	protected void Init ()
	{
		RefreshPage ();
	}

	/// <summary>
	/// パネルの表示・非表示を切り替える
	/// </summary>
	public void SetPanelVisable (bool flg)
	{
		Panel.SetActive (flg);

		// Rebuilding on every show makes purchases or uses made elsewhere appear in the list.
		if (flg) {
			//初期化
			Init ();
		}
	}

	/// <summary>
	/// ページ情報を最新に更新
	/// </summary>
	public virtual void RefreshPage ()
	{
		//既にBagItemが存在する場合、そのItemを削除する
		if (BagItemList != null && BagItemList.Count > 0) {
			foreach (BagItem item in BagItemList) {
				// Destroying the old entries first keeps repeated refreshes from stacking
				// duplicate rows.
				UnityEngine.GameObject.DestroyObject (item.gameObject);
			}
		}
		
		//すべてのBagItemのリストを作成し、物資の個数に合わせたBagItemを追加
		BagItemList = new List<BagItem> ();
		foreach (BagItemDefine itemDef in BagItemManager.BagItemDefineList) {
			AddBagItemList (itemDef, DataManager.GetItemNum (itemDef.Name));
		}
		
		//ユーザーのコインを表示
		CoinCnt.text = DataManager.GetUserCoin ().ToString ();
	}

	/// <summary>
	/// BagItemのリストにBagItemを追加
	/// </summary>
	protected void AddBagItemList (BagItemDefine item, int cnt)
	{
		//プレハブからインスタンスを作成
		UnityEngine.GameObject obj = UnityEngine.Object.Instantiate (Prefab_BagItem, Vector3.zero, Quaternion.identity) as UnityEngine.GameObject;
		obj.transform.SetParent (Content.transform);
		// SetParent keeps world scale by default, so the local scale under the UI parent may not
		// be one; forcing it keeps each entry at prefab size.
		obj.transform.localScale = Vector3.one;//Scaleを1,1,1に固定する
		
		//BagItemのスクリプトを取得し、Initを呼ぶ
		BagItem temp = obj.GetComponent<BagItem>();
		IconItemData itemData = getItemData (item.Name);

		temp.Init (item.Name,
		           itemData.ItemImage,//対象の画像
		           itemData.TextImage,//対象のテキストの画像
		           item.BagItemText,//アイテムの説明文
		           item.BagItemPrice,//アイテムの値段
		           cnt,//アイテムの持っている数
		           item.BagItemUsableInBagPage);//バッグ内で使用できるか否か

		BagItemList.Add (temp);//リストに追加
	}

	/// <summary>
	/// バッグアイテムをユーザーが購入
	/// </summary>
	public static bool ExchangeBagItem (DataManager.ItemName name)
	{
		//対象のバッグアイテムの情報を取得
		BagItemDefine itemDef = BagItemManager.GetBagItemDefintById (name);
		
		//交換の条件を満たしている場合、コインを消費し、アイテムを追加する
		if (DataManager.GetUserCoin () >= itemDef.BagItemPrice) {
			//コインを購入価額分消費する
			DataManager.SetUserCoin (DataManager.GetUserCoin () - itemDef.BagItemPrice);
			//アイテムの個数を+1する
			DataManager.SetItemNum (itemDef.Name, DataManager.GetItemNum (itemDef.Name) + 1);
			// Example: 100 coins and a price of 30 leave 70 coins and one more item; coins equal
			// to the price are enough.
			return true;
		}

		return false;
	}

	/// <summary>
	/// バッグアイテムをユーザーが使用
	/// </summary>
	public static bool UseBagItem (DataManager.ItemName name)
	{
		//対象のアイテムを所持している場合、ユーザーのアイテムを減らす
		if (DataManager.GetItemNum (name) > 0) {
			//アイテムの個数を-1する
			DataManager.SetItemNum (name, DataManager.GetItemNum (name) - 1);
			// A count of zero leaves the data unchanged and returns false, so this method never
			// drives the count below zero.
			return true;
		}

		return false;
	}
}
