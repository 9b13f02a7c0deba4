/*
 * Persistent singleton that loads a GameSetting asset from Resources, copies its feature flags
 * into static fields, and spawns a prefab for each enabled manager as its own child. Other code
 * reads these static flags, for example the on-screen log checks UseScreenDebugLog, so they stay
 * false until Init has run. Only the object that Instance reports survives Awake, so a duplicate
 * in a later scene does not spawn the managers twice.
 */
using UnityEngine;
using Garvevik;

//! GarvevikSystem
public class GarvevikSystem : SingletonMonoBehaviour<GarvevikSystem> {

	// Server api を使うか
	public static bool UseServerAPI;

	// Sound 制御を使うか
	public static bool UseSoundManager;

	// Social 機能を使うか
	public static bool UseGamecenterAndGoogleplayManager;

	// 開発補助用画面デバッグログを出力するか
	public static bool UseScreenDebugLog;

	//! バッテリー観測管理機能を使うか
	public static bool UseBatteryListener;

	//! Kamcord を使用するか
	public static bool UseKamcord;

	//! Lobi を使用するか
	public static bool UseLobi;

	private void Awake() 
	{
		if(this != Instance)
		{
			// Destroy only takes effect at the end of the frame, so the return is what keeps the
			// duplicate from running Init.
			Destroy(this.gameObject);
			return;
		}
		
		// Keeps this object and every manager parented under it alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
	
		Init();
	}

	//! Garvevik ゲーム起動環境設定・生成・初期化
	public void Init(){
		
		// 設定のロード
		var ll_buffer = Resources.Load<GameSetting>("GameSetting");
		
		// 設定反映
		UseServerAPI = ll_buffer.UseServerAPI;
		UseSoundManager = ll_buffer.UseSoundManager;
		UseGamecenterAndGoogleplayManager = ll_buffer.UseGamecenterAndGoogleplayManager;
		UseScreenDebugLog = ll_buffer.UseScreenDebugLog;
		UseBatteryListener = ll_buffer.UseBatteryListener;
		UseLobi = ll_buffer.UseLobi;

		// Each prefab is renamed and parented here so that its name and place in the hierarchy do
		// not depend on the Instantiate clone naming.
		if(UseServerAPI){
			//ServerManagerに初期化
			var ll_SM = Instantiate(Resources.Load("ServerManager"), Vector3.zero, Quaternion.identity) as GameObject;
			ll_SM.name = "ServerManager";
			ll_SM.transform.parent = this.transform;
		}

		if(UseSoundManager){
			//SoundManagerに初期化
			var ll_SM = Instantiate(Resources.Load("SoundManager"), Vector3.zero, Quaternion.identity) as GameObject;
			ll_SM.name = "SoundManager";
			ll_SM.transform.parent = this.transform;
		}

		if(UseBatteryListener){
			//BatteryLisnerに初期化
			var ll_BL = Instantiate(Resources.Load("BatteryLisner"), Vector3.zero, Quaternion.identity) as GameObject;
			ll_BL.name = "BatteryLisner";
			ll_BL.transform.parent = this.transform;
		}


		//SocialManagerに初期化
		if(UseGamecenterAndGoogleplayManager){
			var ll_BL = Instantiate(Resources.Load("SocialManager"), Vector3.zero, Quaternion.identity) as GameObject;
			ll_BL.name = "SocialManager";
			ll_BL.transform.parent = this.transform;
		}


		//LobiManagerにk初期化
		if(UseLobi){
			var ll_BL = Instantiate(Resources.Load("LobiManager"), Vector3.zero, Quaternion.identity) as GameObject;
			ll_BL.name = "LobiManager";
			ll_BL.transform.parent = this.transform;
		}
	}

	//! AndroidBackKeyイベント
	public void SetAndroidBackKeyAction(AndroidBackKeyEvent.AndroidBackKeyCallback c){
		
		// Only one AndroidBackKeyEvent component is kept on this object, so a later call replaces
		// the callback and only the latest one fires.
		if(this.gameObject.GetComponent<AndroidBackKeyEvent>() == null){
			var ll_event = this.gameObject.AddComponent<AndroidBackKeyEvent>();
			ll_event.Init(c);
		}else{
			this.gameObject.GetComponent<AndroidBackKeyEvent>().Init(c);
		}

	}
}
