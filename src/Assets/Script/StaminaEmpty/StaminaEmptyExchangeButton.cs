using UnityEngine;

public class StaminaEmptyExchangeButton : ButtonBase {

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		SingletonMonoBehaviour<StaminaEmptyPopupManager>.Instance.Show (false);
		BagManagerBase<ShopManager>.Instance.SetPanelVisable (true);
	}
}
