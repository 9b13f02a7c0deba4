/*
 * Static logger in the Garvevik namespace that calls inside this namespace reach instead of
 * UnityEngine.Debug. Each Log method writes to the Unity console with an optional tag prefix. When
 * GarvevikSystem.UseScreenDebugLog is set, it also adds a timestamped entry to a bounded static
 * queue. A Debug component, found or created lazily through Instance, draws that queue in OnGUI,
 * coloured by level, but only after SetDebugLogOnScreen(true). Collecting and drawing are
 * therefore switched separately.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Garvevik;


namespace Garvevik
{
	public class Debug : MonoBehaviour{

		/// <summary>
		/// デバッグログを保持するキュー
		/// </summary>
		private static Queue logQueue = new Queue();
		private static uint logCapacity = 20;
		private static float fontAlpha = 0.3f;
		private static bool isOnScreen = false;

		// Static singleton property
		private static Debug instance;	
		public static Debug Instance
		{
			get
			{
				// Reuses a Debug component already in the scene, and otherwise creates one under
				// GarvevikSystem, which requires that singleton to be available.
				if (instance == null)
				{
					instance = FindObjectOfType (typeof(Debug)) as Debug;
					if (instance == null)
					{
						//初期化呼び出し
						GameObject ll_obj = new GameObject();
						ll_obj.transform.parent = GarvevikSystem.Instance.transform;
						ll_obj.name = "Debug";
						instance = ll_obj.AddComponent<Debug>();
					}
				}
				return instance;
			}
		}
		
		private static string Tag = string.Empty;	//! タグ
		
		GUIStyle style;		
		GUIStyleState styleState;
		
		public void Init() {
		}

		/// <summary>
		/// デバッグログのタグを設定する
		/// </summary>
		/// <param name="tag">タグ</param>
		public static void SetTag(string tag) {
			Tag = tag;
		}
		
		/// <summary>
		/// 先頭にタグを入れたメッセージを取得する
		/// </summary>
		/// <returns>先頭にタグを入れたメッセージ</returns>
		/// <param name="msg">メッセージ</param>
		private static string GetMessage(string msg) {
			// A null or empty tag leaves the message unchanged; with tag "Net", "start" becomes
			// "[Net] start".
			if (string.IsNullOrEmpty(Tag)){
				return msg;
			}
			return "[" + Tag + "] " + msg;
		}

		/// <summary>
		/// デバッグログを画面に表示するかしないかを設定する
		/// </summary>
		/// <param name="flg">true:表示する, false:表示しない</param>
		public static void SetDebugLogOnScreen(bool flg) {
			isOnScreen = flg;
		}
		
		public static bool GetDebugLogOnScreen(){
			return isOnScreen;
		}

		/// <summary>
		/// 通常ログを出力
		/// </summary>
		/// <param name="msg">メッセージ</param>
		public static void Log(string msg) {
			UnityEngine.Debug.Log(GetMessage(msg));
			if(GarvevikSystem.UseScreenDebugLog){
				PutLogOnScreen(DebugLogType.Normal, GetMessage(msg));
			}
		}

		/// <summary>
		/// 通常ログを出力
		/// </summary>
		/// <param name="msg">メッセージ</param>
		public static void LogRed(string msg) {
			// Writes to the console as a normal log but shows the entry in red on screen.
			UnityEngine.Debug.Log(GetMessage(msg));
			if(GarvevikSystem.UseScreenDebugLog){
				PutLogOnScreen(DebugLogType.Error, GetMessage(msg));
			}
		}
		
		/// <summary>
		/// 警告ログを出力
		/// </summary>
		/// <param name="msg">メッセージ</param>
		public static void LogWarning(string msg) {
			UnityEngine.Debug.LogWarning(GetMessage(msg));
			if(GarvevikSystem.UseScreenDebugLog){
				PutLogOnScreen(DebugLogType.Warning, GetMessage(msg));
			}
		}
		
		/// <summary>
		/// エラーログを出力
		/// </summary>
		/// <param name="msg">メッセージ</param>
		public static void LogError(string msg) {
			UnityEngine.Debug.LogError(GetMessage(msg));
			if(GarvevikSystem.UseScreenDebugLog){
				PutLogOnScreen(DebugLogType.Error, GetMessage(msg));
			}
		}
		
		/// <summary>
		/// ログ画面表示キューの最大数を設定する
		/// </summary>
		/// <param name="max">最大数</param>
		public static void SetLogOnScreenMaxCapacity(int max) {
			// The cast to uint wraps negative values, so -1 becomes 4294967295 and the queue is
			// effectively unbounded.
			logCapacity = (uint)max;
		}
		
		/// <summary>
		/// ログ画面表示のフォントアルファを設定する
		/// </summary>
		/// <param name="alpha">アルファ値（0.0-1.0）</param>
		public static void SetLogOnScreenFontAlpha(float alpha) {
			// Values outside the range above zero up to one, including 0, are ignored, and the
			// previous alpha stays.
			if (alpha > 0.0f && alpha <= 1.0f){
				fontAlpha = alpha;
			}
		}
		
		/// <summary>
		/// ログ画面表示キューをクリアする
		/// </summary>
		public static void SetLogOnScreenClear() {
			UnityEngine.Debug.Log(GetMessage("Debug log clear."));
			logQueue.Clear();
		}

		/// <summary>
		/// 画面ログキューにログをput
		/// </summary>
		/// <param name="lv">ログレベル</param>
		/// <param name="msg">メッセージ</param>
		private static void PutLogOnScreen(DebugLogType lv, string msg) {
			
			// Only one entry is dropped for each one added. If the capacity is lowered from 20 to
			// 5 while 20 entries are queued, the count stays at 20 until SetLogOnScreenClear.
			if (logQueue.Count >= logCapacity){
				logQueue.Dequeue();
			}
			
			LogObj l = new LogObj();
			
			l.lv = lv;
			// The prefix has millisecond precision, for example "14:03:07.250 ".
			l.msg = System.DateTime.Now.ToString("HH:mm:ss.fff") + " " + msg;
			
			logQueue.Enqueue(l);
		}		

		//UnityEngine function
		void Start () {
			
			style = new GUIStyle();
			style.fontSize = 20;
			
		}
		
		void OnGUI () {
			
			if (!isOnScreen){
				return;
			}
			// Lower depth draws on top, so the log overlays other OnGUI output.
			GUI.depth = -1000;
			
			int lt_yPos = 0;
			// 画面にログを出す
			foreach(LogObj l in logQueue){
				
				GUIStyleState lt_styleState = new GUIStyleState();
				
				// Each entry goes 20 pixels below the previous one, starting at y 10, so the third
				// entry lands at y 50.
				Rect rect = new Rect(5, 10 + (20 * lt_yPos++), Screen.width, Screen.height);
				switch (l.lv) {
				case DebugLogType.Warning:
					lt_styleState.textColor = new Color(1f, 1f, 0f, fontAlpha);;
					break;
				case DebugLogType.Error:
					lt_styleState.textColor = new Color(1f, 0f, 0f, fontAlpha);;
					break;
				default:
					lt_styleState.textColor = new Color(1f, 1f, 1f, fontAlpha);
					break;
				}
				// The one style object is shared and changed for each entry, so each label gets a
				// fresh state with its own colour.
				style.normal = lt_styleState;
				GUI.Label(rect, l.msg, style);
			}
		}
}

	internal class KDebug {
		public static void ASSERT(bool flg, string info = ""){
		}
	}

}
