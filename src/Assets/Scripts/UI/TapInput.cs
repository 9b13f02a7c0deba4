/*
 * Passes each click to PlaySceneManager.OnTap, which makes the player jump when allowed.
 */
using UnityEngine;

public class TapInput : ButtonBase
{
	public override void OnClick()
	{
		base.OnClick();
			PlaySceneManager.Instance.OnTap();
	}
}
