/*
 * Plays a revive effect above the player. ExecuteAnimation enables every effect object and sets
 * active, so Update tracks the player 2.5 units up each frame. It then starts the revive state on
 * the ReviveStateController that Awake took from the Animator. OnAnimationEnd stops the tracking
 * and hides the effects.
 */
using UnityEngine;

public class Revive : SingletonMonoBehaviour<Revive>
{
    private ReviveStateController reviveStateController;
    public GameObject[] effects;
    public bool active;

    void Awake()
    {
        Animator anim = this.GetComponent<Animator>();
        reviveStateController = anim.GetBehaviour<ReviveStateController>();
        foreach (GameObject go in effects)
        {
            go.SetActive(false);
        }
    }

    void Update()
    {
        if (active)
        {
            transform.position = Player.Instance.transform.position + new Vector3(0, 2.5F, 0);
        }
    }

    public void ExecuteAnimation()
    {
        active = true;
        foreach (GameObject go in effects)
        {
            go.SetActive(true);
        }
        this.reviveStateController.Execute(ReviveStateController.AnimationName.revive);
    }

    public void OnAnimationEnd()
    {
        active = false;
        foreach (GameObject go in effects)
        {
            go.SetActive(false);
        }
    }
}
