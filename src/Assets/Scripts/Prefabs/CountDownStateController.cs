using UnityEngine;

public class CountDownStateController : CustomStateMachineBehaviour
{
	AnimationName lastCalledAnimation = AnimationName.none;

	private enum LayerNameEnum
	{
		countdown = 0,
	}

	public enum AnimationName
	{
		none,
		countdown,
	}

	/**
	 * アニメーションを実行する.
	 */
	public void Execute (AnimationName animation)
	{
		CurrentAnimator.Rebind ();
		CurrentAnimator.Play (animation.ToString ("G"), (int)LayerNameEnum.countdown);
		lastCalledAnimation = animation;
	}

	public AnimationName LastCalledAnimation() {
		return lastCalledAnimation;
	}
}
