/*
 * Plays the button sound, then runs GameManager.TwitterShare from a coroutine after the current
 * frame finishes rendering.
 */
using UnityEngine;
using System.Collections;

public class TwitterButton : ButtonBase {
	public override void OnClick ()
	{
		base.OnClick ();
		SoundManager.RunButtonSE ();
		StartCoroutine (DoTwitterShare ());
	}

	private IEnumerator DoTwitterShare() {
		yield return new WaitForEndOfFrame ();

		GameManager.Instance.TwitterShare ();
	}
}
