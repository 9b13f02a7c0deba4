/*
 * Plays named open or close animations on the popup animator layer and keeps the last requested
 * one.
 */
using UnityEngine;

public class PopUpStateContoller : CustomStateMachineBehaviour {
	PopUpStateContoller.AnimationName lastCalledAnimation;

	public enum AnimationName{
		none,
		open,
		close,
	}
	/// <summary>
	/// Its single value casts to layer index 0.
	/// </summary>
	private enum LayerNameEnum{
		popup
	}
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		base.OnStateEnter(animator,stateInfo,layerIndex);

	}
	
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		base.OnStateExit(animator,stateInfo,layerIndex);
	}
	
	/// <summary>
	/// Rebind resets the animator so the animation restarts. The state is looked up by the enum
	/// value's text, so animator state names must match.
	/// </summary>
	public void Execute(PopUpStateContoller.AnimationName animation){
		CurrentAnimator.Rebind();
		CurrentAnimator.Play(animation.ToString(),(int)LayerNameEnum.popup);
		this.lastCalledAnimation = animation;	
	}
	
	public PopUpStateContoller.AnimationName LastCalledAnimation(){
		return this.lastCalledAnimation;
		
	}
}
