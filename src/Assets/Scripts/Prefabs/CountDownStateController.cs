/*
 * Resets the inherited CurrentAnimator with Rebind, then plays the countdown state, named by its
 * enum text, on layer 0.
 */
using UnityEngine;

public class CountDownStateController : CustomStateMachineBehaviour
{
	private enum LayerNameEnum
	{
		countdown = 0,
	}

	public enum AnimationName
	{
		countdown,
	}

	/**
	 * アニメーションを実行する.
	 */
	public void Execute (AnimationName animation)
	{
		CurrentAnimator.Rebind ();
		CurrentAnimator.Play (animation.ToString ("G"), (int)LayerNameEnum.countdown);
	}
}
