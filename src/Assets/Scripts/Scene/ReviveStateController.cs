/*
 * Resets the inherited CurrentAnimator with Rebind, then plays the revive state, named by its enum
 * text, on layer 0.
 */
using UnityEngine;

public class ReviveStateController : CustomStateMachineBehaviour
{
	private enum LayerNameEnum
	{
		effect = 0,
	}

	public enum AnimationName
	{
		revive,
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
