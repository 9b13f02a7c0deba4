/*
 * Toggles background music on click and refreshes the pause sound icons to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseBGMButton : ButtonBase
{
	public override void OnClick ()
	{
		base.OnClick ();

		SoundManager.RunButtonSE (true);

		SoundManager.SetBGMOn (!SoundManager.GetBGMOn ());

		PauseSoundManager.Instance.ResetButtonImages ();

	}
}
