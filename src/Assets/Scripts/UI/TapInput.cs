using UnityEngine;

public class TapInput : ButtonBase
{
	public override void OnClick()
	{
		base.OnClick();
			SingletonMonoBehaviour<PlaySceneManager>.Instance.OnTap();
	}
}
