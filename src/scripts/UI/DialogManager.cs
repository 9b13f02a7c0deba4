/*
 * Builds a modal dialog from child objects with one or two visible buttons and reports which one
 * was pressed. Awake makes sure an EventSystem and the UGUIRootObject canvas exist, then parents
 * the dialog under that Canvas so it renders and receives clicks. One of the Init methods must
 * then be called to fill in the texts, place the buttons and attach click listeners. Every
 * listener destroys the dialog and then reports the result, either as a string sent with
 * SendMessage or as a bool passed to an Action. The third button is hidden in every variant.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Garvevik
{	
	public class DialogManager : MonoBehaviour {

		//パーツとなるプレハブ群
		public GameObject GO_Title;
		public GameObject GO_Text;
		public GameObject GO_Button1;
		public GameObject GO_Button2;
		public GameObject GO_Button3;

		void Awake (){
			//Event Systemがなかったら生成する
			if(FindObjectOfType(typeof(EventSystem)) == null){
				// The EventSystem is parented under GarvevikSystem, which persists across scene
				// loads, so it is created once and not again for each scene.
				var ll_es = Instantiate(Resources.Load ("Prefab/EventSystem"), Vector3.zero, Quaternion.identity) as GameObject;
				ll_es.transform.parent = GarvevikSystem.Instance.transform;
				ll_es.name = "EventSystem";
			}

			//UGUIRootObjectがなかったら生成する
			if(GameObject.Find("UGUIRootObject/Canvas") == null){
				// A newly created root is placed at y -144 and the dialog attaches to its Canvas
				// child; FindChild only searches direct children.
				var ll_es = Instantiate(Resources.Load ("Prefab/UGUIRootObject"), new Vector3(0f, -144f, 0f), Quaternion.identity) as GameObject;
				ll_es.name = "UGUIRootObject";
				
				//親の設定
				this.transform.SetParent(ll_es.transform.FindChild("Canvas"));
			}else{
				//親の設定
				this.transform.SetParent(GameObject.Find("UGUIRootObject/Canvas").transform);
			}
		}

		/// <summary>
		/// Init Message
		/// </summary>
		/// <param name="title">ダイアログタイトル</param>
		/// <param name="text">ダイアログテキスト</param>
		/// <param name="callbackTargetGameObject">コールバック対象GameObject</param>
		/// <param name="callbackMethod">コールバック対象メソッド</param>
		/// <param name="buttonLabel1">ボタンラベル</param>
		/// <param name="buttonLabel2">ボタンラベル デフォルトはNativeの定数が使われる</param>
		public void Init(string title, string text, 
		                 GameObject callbackTargetGameObject = null, string callbackMethod = "", 
		                 string buttonLabel1 = "", string buttonLabel2 = ""){
			GO_Title.GetComponent<UnityEngine.UI.Text>().text = title;
			GO_Text.GetComponent<UnityEngine.UI.Text>().text = text;
			
			//ボタン設定
			GO_Button1.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = 
				string.IsNullOrEmpty(buttonLabel1) ? Native.BUTTON_OK_LABEL : buttonLabel1;
			// A single OK button is centred at x 0, 45 units below the dialog origin; an empty or
			// null label falls back to Native.BUTTON_OK_LABEL.
			GO_Button1.transform.localPosition = new Vector3(0f, -45f, 0f);
			GO_Button2.SetActive(false);
			GO_Button3.SetActive(false);

			//Destroyメソッドと、引数で渡されたメソッドを追加
			if(callbackTargetGameObject != null){
				// AddListener appends a listener instead of replacing one, so calling Init twice
				// on the same dialog makes one click run both handlers.
				GO_Button1.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
					delegate{
						Debug.Log("onClick "+ callbackTargetGameObject.name + " " + callbackMethod);
						// Because Destroy is deferred to the end of the frame, the SendMessage
						// below still runs in this click.
						Destroy(this.gameObject);
						// Unity's overloaded null check is also true for a target destroyed
						// between setup and the click, so a vanished receiver is skipped.
						if(callbackTargetGameObject != null){
							// SendMessage requires a receiver by default, so a callbackMethod name
							// that matches no method on the target logs an error when the button
							// is clicked.
							callbackTargetGameObject.SendMessage (callbackMethod, "1");
						}
					});
			}else{
				GO_Button1.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
					delegate{
						Destroy(this.gameObject);
					});
			}


		}
		
		/// <summary>
		///  OKとキャンセルを表示する
		/// </summary>
		/// <param name="title">ダイアログタイトル</param>
		/// <param name="text">ダイアログテキスト</param>
		/// <param name="callbackTargetGameObject">コールバック対象GameObject</param>
		/// <param name="callbackMethod">コールバック対象メソッド</param>
		/// <param name="buttonLabel1">ボタンラベル_OK</param>
		/// <param name="buttonLabel2">ボタンラベル_Cancel</param>
		public void InitWithOKCancel(string title, string text, GameObject callbackTargetGameObject, string callbackMethod, 
		                     string buttonLabel1 = "", string buttonLabel2 = ""){
			
			GO_Title.GetComponent<UnityEngine.UI.Text>().text = title;
			GO_Text.GetComponent<UnityEngine.UI.Text>().text = text;
			
			//ボタン設定
			GO_Button1.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text =
				string.IsNullOrEmpty(buttonLabel1) ? Native.BUTTON_OK_LABEL : buttonLabel1;
			// OK and Cancel sit side by side at x -45 and x +45, on the same row as the
			// single-button layout.
			GO_Button1.transform.localPosition = new Vector3(-45f, -45f, 0f);
			
			GO_Button2.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text =
				string.IsNullOrEmpty(buttonLabel2) ? Native.BUTTON_Cancel_LABEL : buttonLabel2;
			GO_Button2.transform.localPosition = new Vector3(45f, -45f, 0f);
			
			GO_Button3.SetActive(false);
			
			//Destroyメソッドと、引数で渡されたメソッドを追加
			GO_Button1.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
				delegate{
					Destroy(this.gameObject);
					if(callbackTargetGameObject != null){
						// Both buttons call the same method on the target; the receiver tells them
						// apart by the argument, "1" for OK and "0" for Cancel.
						callbackTargetGameObject.SendMessage (callbackMethod, "1");
					}
				});
			
			GO_Button2.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
				delegate{
					Destroy(this.gameObject);
					if(callbackTargetGameObject != null){
						callbackTargetGameObject.SendMessage (callbackMethod, "0");
					}
				});
		}

		/// <summary>
		///  OKとキャンセルを表示する　Actionで取得できる
		/// </summary>
		/// <param name="title">ダイアログタイトル</param>
		/// <param name="text">ダイアログテキスト</param>
		/// <param name="action">結果を受け取るAction</param>
		public void InitWithOKCancel(string title, string text, Action<bool> action){
			
			GO_Title.GetComponent<UnityEngine.UI.Text>().text = title;
			GO_Text.GetComponent<UnityEngine.UI.Text>().text = text;
			
			//ボタン設定
			GO_Button1.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = Native.BUTTON_OK_LABEL;
			GO_Button1.transform.localPosition = new Vector3(-45f, -45f, 0f);
			
			GO_Button2.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = Native.BUTTON_Cancel_LABEL;
			GO_Button2.transform.localPosition = new Vector3(45f, -45f, 0f);
			
			GO_Button3.SetActive(false);
			
			//Destroyメソッドと、引数で渡されたメソッドを追加
			GO_Button1.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
				delegate{
					Destroy(this.gameObject);
					// The action must not be null, because it is invoked without a check and would
					// throw at click time.
					action(true);
				});
			
			GO_Button2.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
				delegate{
					Destroy(this.gameObject);
					action(false);
				});
		}
	}
}
