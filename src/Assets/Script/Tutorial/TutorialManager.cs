/*
 * Shows or hides the tutorial panel and scrolls it back to the top when shown. It passes the
 * opposite flag to OmotenashiManager.SetOmoteVisable.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : SingletonMonoBehaviour<TutorialManager> {

	public GameObject Panel;
	public ScrollRect ScrollRect;

	public void SetPanelVisable(bool flg){
		if (flg) {
			ScrollRect.verticalNormalizedPosition = 1f;
		}
		Panel.SetActive (flg);
		OmotenashiManager.SetOmoteVisable (!flg);
	}	
}
