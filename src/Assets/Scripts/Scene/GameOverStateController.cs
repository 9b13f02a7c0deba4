using UnityEngine;

public class GameOverStateController : CustomStateMachineBehaviour
{
	AnimationName lastCalledAnimation = AnimationName.none;

	private enum LayerNameEnum
	{
		gameover = 0,
	}

	public enum AnimationName
	{
		none,
		gameover,
	}

	/**
	 * アニメーションを実行する.
	 */
	public void Execute (AnimationName animation)
	{
		CurrentAnimator.Rebind ();
		CurrentAnimator.Play (animation.ToString ("G"), (int)LayerNameEnum.gameover);
		lastCalledAnimation = animation;
	}

	public AnimationName LastCalledAnimation() {
		return lastCalledAnimation;
	}
}
