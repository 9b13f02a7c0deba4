using UnityEngine;

public class ShopBagButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		BagManagerBase<ShopManager>.Instance.SetPanelVisable (false);
		BagManagerBase<BagManager>.Instance.SetPanelVisable (true);
	}
}
