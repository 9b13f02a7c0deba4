/*
 * Plays a button sound and passes a score-up click to StartOptionManager.
 */
using UnityEngine;

public class ScoreUpButton : ButtonBase
{

	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE (true);
		StartOptionManager.Instance.OnClickScoreUpButton ();
	}
}
