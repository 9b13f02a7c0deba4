/*
 * An animator state behaviour that plays a popup animation on layer 0 and remembers the last one
 * requested, so each animator state must be named exactly like an AnimationName member.
 */
using UnityEngine;

public class PausePopUpStateContoller : CustomStateMachineBehaviour
{
	
	AnimationName lastCalledAnimation = AnimationName.none;

	private enum LayerNameEnum
	{
		popup = 0,
	}

	public enum AnimationName
	{
		none,
		open,
		close,
	}

	#region unityEvent
	/**
	 * 開始時呼ばれる.
	 */
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		base.OnStateEnter (animator, stateInfo, layerIndex);
	}

	/**
	 * 消滅時呼ばれる.
	 */
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		base.OnStateExit (animator, stateInfo, layerIndex);
	}
	#endregion unityEvent

	/**
	 * アニメーベーションを実行する.
	 */
	public void Execute (AnimationName animation)
	{
		CurrentAnimator.Rebind ();
		// ToString("G") yields the member name, so AnimationName.open plays the state "open".
		CurrentAnimator.Play (animation.ToString ("G"), (int)LayerNameEnum.popup);
		lastCalledAnimation = animation;
	}
	public AnimationName LastCalledAnimation() {
		return lastCalledAnimation;
	}
}
