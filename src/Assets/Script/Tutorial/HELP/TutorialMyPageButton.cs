using UnityEngine;

public class TutorialMyPageButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (false);
		SingletonMonoBehaviour<TutorialManager>.Instance.SetPanelVisable (false);
	}
}
