/*
 * Animator state behaviour for the player. Execute resets the animator, plays the state named
 * after an AnimationName value on layer 0 and records it for LastCalledAnimation. Every state exit
 * is passed on to Player.OnAnimatorStateExit.
 */
using UnityEngine;

public class PlayerStateContoller : CustomStateMachineBehaviour
{
	/// <summary>
	/// Each value's name must match an Animator state name, because Execute plays the state named
	/// by ToString("G").
	/// </summary>
	public enum AnimationName
	{
		none,
		player_dash_1,
		player_dash_2,
		player_dash_3,
		player_dash_4,
		player_dash_5,
		player_jumpup_1,
		player_jumpup_2,
		player_jumpup_3,
		player_jumpup_4,
		player_jumpdown_1,
		player_jumpdown_2,
		player_jumpdown_3,
		player_jumpdown_4,
		player_preland_1,
		player_preland_2,
		player_preland_3,
		player_preland_4,
		player_jumpland_1,
		player_jumpland_2,
		player_jumpland_3,
		player_jumpland_4,
		player_down,
	};
	private AnimationName lastCalledAnimation;

	private enum LayerNameEnum
	{
		player,
	};


	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		base.OnStateEnter(animator, stateInfo, layerIndex);
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		base.OnStateExit(animator, stateInfo, layerIndex);
		Player.Instance.OnAnimatorStateExit(animator, stateInfo, layerIndex);
	}

	// アニメーション実行
	public void Execute(AnimationName animation)
	{
		// Rebind resets the Animator, so Play starts the named state from its beginning even if
		// that state is already playing.
		CurrentAnimator.Rebind();
		CurrentAnimator.Play(animation.ToString("G"), 0);
		lastCalledAnimation = animation;
	}

	// 直近で再生したアニメーション名を取得
	public AnimationName LastCalledAnimation()
	{
		return lastCalledAnimation;
	}
}
