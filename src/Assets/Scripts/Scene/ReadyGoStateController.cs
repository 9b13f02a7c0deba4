/*
 * Resets the inherited CurrentAnimator with Rebind, then plays the ReadyGo state, named by its
 * enum text, on layer 0.
 */
using UnityEngine;

public class ReadyGoStateController : CustomStateMachineBehaviour
{
	private enum LayerNameEnum
	{
		popup = 0,
	}

	public enum AnimationName
	{
		ReadyGo,
	}

	/**
	 * アニメーションを実行する.
	 */
	public void Execute (AnimationName animation)
	{
		CurrentAnimator.Rebind ();
		CurrentAnimator.Play (animation.ToString ("G"), (int)LayerNameEnum.popup);
	}
}
