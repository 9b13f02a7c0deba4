/*
 * Resets the inherited CurrentAnimator with Rebind, then plays the effect_damagescreen state,
 * named by its enum text, on layer 0.
 */
using UnityEngine;

public class DamageEffectStateController : CustomStateMachineBehaviour
{
	private enum LayerNameEnum
	{
		effect = 0,
	}

	public enum AnimationName
	{
		effect_damagescreen,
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
