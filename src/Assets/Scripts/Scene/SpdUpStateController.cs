/*
 * Resets the inherited CurrentAnimator with Rebind, then plays the spdup state, named by its enum
 * text, on layer 0.
 */
using UnityEngine;

public class SpdUpStateController : CustomStateMachineBehaviour
{
	private enum LayerNameEnum
	{
		effect = 0,
	}

	public enum AnimationName
	{
		spdup,
	}

	/**
	 * アニメーションを実行する.
	 */
	public void Execute (AnimationName animation)
	{
		CurrentAnimator.Rebind ();
		CurrentAnimator.Play (animation.ToString ("G"), (int)LayerNameEnum.effect);
	}
}
