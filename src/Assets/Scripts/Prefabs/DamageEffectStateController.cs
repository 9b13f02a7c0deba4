using UnityEngine;

public class DamageEffectStateController : CustomStateMachineBehaviour
{
	AnimationName lastCalledAnimation = AnimationName.none;

	private enum LayerNameEnum
	{
		effect = 0,
	}

	public enum AnimationName
	{
		none,
		effect_damagescreen,
	}

	/**
	 * アニメーションを実行する.
	 */
	public void Execute (AnimationName animation)
	{
		CurrentAnimator.Rebind ();
		CurrentAnimator.Play (animation.ToString ("G"), (int)LayerNameEnum.effect);
		lastCalledAnimation = animation;
	}

	public AnimationName LastCalledAnimation() {
		return lastCalledAnimation;
	}
}
