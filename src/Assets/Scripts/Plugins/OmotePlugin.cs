using System;
using UnityEngine;

/// <summary>
/// おもてなしプラグイン用C#クラス.
/// </summary>
public class OmotePlugin : MonoBehaviour
{
	/// LTVパラメータ SKUコード.
	public static readonly string LtvParamSku = "LTV_PARAM_SKU";

	/// LTVパラメータ 金額.
	public static readonly string LtvParamPrice = "LTV_PARAM_PRICE";

	/// LTVパラメータ 購入個数.
	public static readonly string LtvParamQuantity = "LTV_PARAM_QUANTITY";

	/// LTVパラメータ 通貨コード.
	public static readonly string LtvParamCurrency = "LTV_PARAM_CURRENCY";



	/// 広告種別 バナー（デフォルトサイズ）.
	public static readonly string AdTypeBanner = "BANNER";

	/// 広告種別 アイコン（デフォルトサイズ）.
	public static readonly string AdTypeIcon = "ICON";

	/// 広告種別 ポップアップ.
	public static readonly string AdTypePopup = "POPUP";

	/// 広告種別 アイコン（タテスクロール型）.
	public static readonly string AdTypeVscrollIcon = "VSCROLL_ICON";

	/// バナーの表示位置.
	public static readonly string AdPosBannerTop = "TOP";

	/// バナーの表示位置.
	public static readonly string AdPosBannerTopLeft = "TOP_LEFT";

	/// バナーの表示位置.
	public static readonly string AdPosBannerTopRight = "TOP_RIGHT";

	/// バナーの表示位置.
	public static readonly string AdPosBannerCenter = "CENTER";

	/// バナーの表示位置.
	public static readonly string AdPosBannerLeft = "LEFT";

	/// バナーの表示位置.
	public static readonly string AdPosBannerRight = "RIGHT";

	/// バナーの表示位置.
	public static readonly string AdPosBannerBottom = "BOTTOM";

	/// バナーの表示位置.
	public static readonly string AdPosBannerBottomLeft = "BOTTOM_LEFT";

	/// バナーの表示位置.
	public static readonly string AdPosBannerBottomRight = "BOTTOM_RIGHT";

	/// アイコンの表示位置.
	public static readonly string AdPosIconTopLeft = "TOP_LEFT";

	/// アイコンの表示位置.
	public static readonly string AdPosIconTopRight = "TOP_RIGHT";

	/// アイコンの表示位置.
	public static readonly string AdPosIconBottomLeft = "BOTTOM_LEFT";

	/// アイコンの表示位置.
	public static readonly string AdPosIconBottomRight = "BOTTOM_RIGHT";
	
	
	////////////////////////////////////////////////////////////////////////////
	//
	// サーバ通信センサー
	//
	////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Debug環境でセンサーのAPIを呼ぶのか
	/// </summary>
	/// <param name="isDebuggable">If set to <c>true</c> is debuggable.</param>
	public static void SetDebugMode(bool isDebuggable)
	{
		OmoteLog.Info("setDebugMode(isDebuggable: {0}) called.", isDebuggable);
		AndroidOmotePlugin.Class.CallStatic("setDebugMode", isDebuggable);
	}
	
	/// センサーのログ出力の設定.
	/// 
	/// @param isEnabled ログ出力の設定.
	public static void SetDebugLogEnabled(bool isEnabled)
	{
		OmoteLog.Info("setDebugLogEnabled(isEnabled: {0}) called.", isEnabled);
		AndroidOmotePlugin.Class.CallStatic("setDebugLogEnabled", isEnabled);
	}
	
	
	/// アプリ起動時のセンサーの送信処理
	/// 
	/// おもてなしSDK導入用パラメータ。<br/>
	///
	/// @param appViewerId アプリ内ID.
	public static void SendConversion(string appViewerId)
	{
		OmoteLog.Info("SendConversion(appViewerId: {0}) called.", appViewerId);
		AndroidOmotePlugin.Class.CallStatic("sendConversion", appViewerId);
	}

	/// おもてなしSDK導入用、アプリ起動時の行動を検知して、送信を試行するだけのAPI
	///
	/// 引数のappViewerIdの代わりに、保存済みのUUIDでSendConversionを呼び出してくれる。
	public static void SendSession()
	{
		OmoteLog.Info("SendSession() called.");
		AndroidOmotePlugin.Class.CallStatic("sendSession");
	}
	
	
	/// LTV計測用のイベントの送信処理
	///
	/// おもてなしSDK導入用パラメータ。<br/>
	///
	/// @param cvPoint 累積金額.
	public static void SendLtv(int cvPoint)
	{
		OmoteLog.Info("SendLtv(cvPoint: {0}) called.", cvPoint);
		AndroidOmotePlugin.Class.CallStatic("sendLtv", cvPoint);
	}
	
	
	/// 送信時のパラメーターを追加送信する
	///
	/// SendLTVやSendEventメソッドの送信時のパラメーターとして、引数の情報を追加送信する
	///
	/// @param key Key
	/// @param value Value
	public static void AddParameter(string key, string value)
	{
		AndroidOmotePlugin.Class.CallStatic("addParameter", key, value);
	}
	
	
	/// イベント計測用の送信処理
	///
	/// おもてなしSDK導入用ではない。<br/>
	///
	/// @param	eventId	このイベントを識別するID
	/// @param	action	ユーザーアクション
	/// @param	label	ユーザー行動の対象
	/// @param	orderId	販売番号
	/// @param	sku		在庫管理コード
	/// @param	itemName	アイテム名
	/// @param	price	価格
	/// @param	quantity	数
	/// @param	currency	通貨コード
	public static void SendEvent(int eventId, string action, string label,
	                             string orderId, string sku, string itemName, Double price, int quantity, string currency)
	{
		OmoteLog.Info("SendEvent(eventId:{0}, action:{1}, label:{2}, order_id:{3}, sku:{4}, item_name:{5}, price:{6}, quantity:{7}, currency:{8}) called.",
			eventId, action, label,
			orderId, sku, itemName, price, quantity, currency);
		AndroidOmotePlugin.Class.CallStatic("sendEvent", eventId, action, label, orderId, sku, itemName, price, quantity, currency);
	}
	
	
	////////////////////////////////////////////////////////////////////////////
	//
	// おもてなし広告
	//
	////////////////////////////////////////////////////////////////////////////
	/// @return 広告の高さを返却します。
	public static int GetAdHeight()
	{
		return AndroidOmotePlugin.Class.CallStatic<int>("getAdHeight");
	}

	/// 広告を出力させます。
	///
	/// @param	position	型にLEFTなどを入れると、RIGHTかTOPの下につづくよう順番に出力.
	/// @param	type		出力したい（バナー、アイコン）を入れる.
	/// @param	showId		広告ID
	/// @param	sizeType	広告サイズの種類（１：アスペクト比を固定しつつ横幅いっぱいのいずれかで出力。２：アスペクト比を固定しつつ縦幅いっぱいのいずれかで出力。３：横幅、縦幅がいっぱいの広告を出力。）
	/// @return 広告の消去に使えるIDが返却されます。
	[ System.Obsolete("このメソッドは非推奨です。ShowAdAutoSize を使用してください。") ]
	public static AdViewPromise ShowAd(string type, string position, int showId, int sizeType)
	{
		return ShowAdImpl("showAd", type, position, showId, sizeType);
	}

	/// 広告を出力させます。
	/// 
	/// @param	position	型にLEFTなどを入れると、RIGHTかTOPの下につづくよう順番に出力.
	/// @param	type		出力したい（バナー、アイコン）を入れる.
	/// @param	showId		広告ID
	/// @return 広告の消去に使えるIDが返却されます。
	public static AdViewPromise ShowAdAutoSize(string type, string position, int showId, int sizeType)
	{
		return ShowAdImpl("showAdAutoSize", type, position, showId, sizeType);
	}

	/// 広告を出力させます。
	///
	/// @param	androidCallMethodName	使用するネーティブのメソッド名（"showAd" または "showAdAutoSize"）.
	/// @param	position	型にLEFTなどを入れると、RIGHTかTOPの下につづくよう順番に出力.
	/// @param	type		出力したい（バナー、アイコン）を入れる.
	/// @param	showId		広告ID
	/// @return 広告の消去に使えるIDが返却されます。
	private static AdViewPromise ShowAdImpl(string androidCallMethodName, string type, string position, int showId, int sizeType)
	{
		if (string.IsNullOrEmpty(androidCallMethodName))
		{
			OmoteLog.Error("androidCallMethodName に指定される関数名が null または空白です。");
			return null;
		}

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		int adId = AndroidOmotePlugin.Class.CallStatic<int>(androidCallMethodName, jo, type, position, showId, sizeType);
		return new AdViewPromise(adId);
	}



	/// おもてなしSDKのネットワークを介する処理の有効化か無効化を設定
	/// 
	/// @param isEnabled 有効か無効化の設定値
	public static void SetRequestEnabled(bool isEnabled)
	{
		AndroidOmotePlugin.Class.CallStatic("setRequestEnabled", isEnabled);
	}

	/// おもてなしSDKのネットワークを介する処理の有効化状態か無効化状態かを返却
	/// 
	/// @return netFlag SDK内で次に送信ができるかどうかを返却し ます
	public static bool IsRequestEnabled()
	{
		return AndroidOmotePlugin.Class.CallStatic<bool>("isRequestEnabled");
	}

	/// おもてなしSDKのInstallIDを取得する
	/// 
	/// @return InstallID または String.Emptyが返却されます。
	public static string GetInstallId()
	{
		return AndroidOmotePlugin.Class.CallStatic<string>("getInstallId");
	}
	
	/// おもてなしSDKのinstallIDを取ってくるだけのAPI
	///
	/// Shared Preferenceから取ってくるだけのため、却って来た終了でサーバから取る場合がある
	/// @return InstallID または String.Emptyが返却されます
	public static string GetInstallIdLocal()
	{
		return AndroidOmotePlugin.Class.CallStatic<string>("getInstallIdLocal");
	}


	/// おもてなしSDKのInstallIDを削除する
	///
	/// プレイヤーが削除されたタイミングで getInstallId()でその都度取っていただくようにお願いします。
	public static void DeleteInstallId()
	{
		AndroidOmotePlugin.Class.CallStatic("deleteInstallId");
	}

	/// SDKのバージョンを返します。
	public static string GetSdkVersion()
	{
		return AndroidOmotePlugin.Class.CallStatic<string>("getSdkVersion");
	}

	/// SDKのエディションを返します.
	public static string GetSdkEdition()
	{
		return AndroidOmotePlugin.Class.CallStatic<string>("getSdkEdition");
	}

	/// AppViewerIDを削除する
	///
	/// プレイヤーが削除された際に呼んでください。
	public static void DeleteAppViewerId()
	{
		AndroidOmotePlugin.Class.CallStatic("deleteAppViewerId");
	}
}
