/*
 * Plays a button sound and passes a start-dash click to StartOptionManager.
 */
using UnityEngine;

public class StartDashButton : ButtonBase
{
	
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (true);
		StartOptionManager.Instance.OnClickStartDashButton ();
	}
}
