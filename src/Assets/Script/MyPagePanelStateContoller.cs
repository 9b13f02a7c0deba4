/*
 * Animator state behaviour that plays the open or close state by name on the popup layer and
 * remembers the last animation requested. Both state callbacks only forward to the base class.
 */
using UnityEngine;

public class MyPagePanelStateContoller: CustomStateMachineBehaviour
{
    public enum AnimationName
    {
        none,
        open,
        close
    }

    private AnimationName lastCalledAnimation = AnimationName.none;


    private enum LayerNameEnum
    {
        popup,
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
    }

    public void Execute(AnimationName animation)
    {
        // Rebind resets the animator before playing, so a repeated request starts the state again
        // from its beginning.
        CurrentAnimator.Rebind();
        // The "G" format gives the member name, so open plays the state "open" on layer 0, which
        // is the popup layer.
        CurrentAnimator.Play(animation.ToString("G"), (int)LayerNameEnum.popup);

        lastCalledAnimation = animation;
    }

    public AnimationName LastCalledAnimation()
    {
        return lastCalledAnimation;
    }
}
