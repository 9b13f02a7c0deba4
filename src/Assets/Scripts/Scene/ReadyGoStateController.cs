using UnityEngine;

public class ReadyGoStateController : CustomStateMachineBehaviour
{
	AnimationName lastCalledAnimation = AnimationName.none;

	private enum LayerNameEnum
	{
		popup = 0,
	}

	public enum AnimationName
	{
		none,
		ReadyGo,
	}

	/**
	 * アニメーションを実行する.
	 */
	public void Execute (AnimationName animation)
	{
		CurrentAnimator.Rebind ();
		CurrentAnimator.Play (animation.ToString ("G"), (int)LayerNameEnum.popup);
		lastCalledAnimation = animation;
	}

	public AnimationName LastCalledAnimation() {
		return lastCalledAnimation;
	}
}
