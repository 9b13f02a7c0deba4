/*
 * Plays named open or close animations on the popup animator layer and remembers which one was
 * requested last.
 */
using UnityEngine;

public class InquiryStateContoller : CustomStateMachineBehaviour {
	InquiryStateContoller.AnimationName lastCalledAnimation;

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
	/// Rebind resets the animator first, so the animation restarts even if it is already playing.
	/// The state is found by the enum value's text, so each value needs an animator state with the
	/// same name.
	/// </summary>
	public void Execute(InquiryStateContoller.AnimationName animation){
		CurrentAnimator.Rebind();
		CurrentAnimator.Play(animation.ToString(),(int)LayerNameEnum.popup);
		this.lastCalledAnimation = animation;	
	}
	
	public InquiryStateContoller.AnimationName LastCalledAnimation(){
		return this.lastCalledAnimation;
		
	}
}
