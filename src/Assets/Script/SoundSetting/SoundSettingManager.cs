/*
 * Keeps the BGM and SE flags for a settings panel. It reloads them from DataManager each time the
 * component is enabled and sets each button's sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoundSettingManager : SingletonMonoBehaviour<SoundSettingManager> {
	public GameObject Panel;

	public Sprite BGM_ON;
	public Sprite BGM_OFF;
	public Sprite SE_ON;
	public Sprite SE_OFF;
	public Image BtnBGM;
	public Image BtnSE;

	public bool bgm = true;
	public bool se = true;
	void OnEnable(){
		bgm = DataManager.GetBGMOn ();
		se = DataManager.GetSEOn ();
		RefreshButtons ();
	}
	public void SetPanelVisable(bool flg){
		Panel.SetActive (flg);
	}
	/// <summary>
	/// Call this after changing bgm or se so the sprites follow.
	/// </summary>
	public void RefreshButtons(){
		BtnBGM.sprite = bgm ? BGM_ON : BGM_OFF;
		BtnSE.sprite = se ? SE_ON : SE_OFF;
	}
}
