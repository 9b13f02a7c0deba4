/*
 * Shows the speed-up overlay centered on the camera's x. ExecuteAnimation turns on its children,
 * plays the spdup state and activates SpdEffectManager. OnAnimationEnd hides the children and
 * deactivates it again, so both effects start and end together.
 */
using UnityEngine;

public class SpdUpEffectManager : SingletonMonoBehaviour<SpdUpEffectManager>
{
    private SpdUpStateController spdUpStateController;

    void Awake()
    {
        Animator anim = this.GetComponent<Animator>();
        spdUpStateController = anim.GetBehaviour<SpdUpStateController>();
    }

    private void Start()
    {
        var pos = PlaySceneCameraControll.Instance.transform.position;
        transform.position = new Vector3(pos.x, transform.position.y, transform.position.z);
    }

    public void ExecuteAnimation()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(true);
        }

        this.spdUpStateController.Execute(SpdUpStateController.AnimationName.spdup);
        SpdEffectManager.Instance.Activate();
    }

    public void OnAnimationEnd()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(false);
        }
        // Paired with the Activate call in ExecuteAnimation.
        SpdEffectManager.Instance.DisActivate();
    }
}
