/*
 * Toggles sound effects on click and refreshes the pause sound icons to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseSEButton : ButtonBase
{
	public override void OnClick ()
	{
		base.OnClick ();

		SoundManager.RunButtonSE (true);

		SoundManager.SetSEOn (!SoundManager.GetSEOn ());

		PauseSoundManager.Instance.ResetButtonImages ();

	}
}
