/*
 * Plays a button sound and passes a revive click to StartOptionManager.
 */
using UnityEngine;

public class ReviveButton : ButtonBase
{

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (true);
		StartOptionManager.Instance.OnClickReviveButton ();
	}
}
