/*
 * Resets the inherited CurrentAnimator with Rebind, then plays the gameover state, named by its
 * enum text, on layer 0.
 */
using UnityEngine;

public class GameOverStateController : CustomStateMachineBehaviour
{
	private enum LayerNameEnum
	{
		gameover = 0,
	}

	public enum AnimationName
	{
		gameover,
	}

	/**
	 * アニメーションを実行する.
	 */
	public void Execute (AnimationName animation)
	{
		CurrentAnimator.Rebind ();
		CurrentAnimator.Play (animation.ToString ("G"), (int)LayerNameEnum.gameover);
	}
}
