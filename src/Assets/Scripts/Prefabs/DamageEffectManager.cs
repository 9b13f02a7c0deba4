/*
 * Plays a full-screen damage effect. Awake takes the DamageEffectStateController from the
 * Animator, ExecuteAnimation shows every child and starts the effect_damagescreen state, and
 * OnAnimationEnd hides the children again. Start places the object at the play camera's x with y
 * zero.
 */
using UnityEngine;

public class DamageEffectManager : SingletonMonoBehaviour<DamageEffectManager>
{
    private DamageEffectStateController damageEffectStateController;

    void Awake()
    {
        Animator anim = this.GetComponent<Animator>();
        damageEffectStateController = anim.GetBehaviour<DamageEffectStateController>();
    }

    // Use this for initialization
    void Start()
    {
        this.transform.position = new Vector3(PlaySceneCameraControll.Instance.transform.position.x, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ExecuteAnimation()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(true);
        }

        // The children are enabled before the state starts, so the animated objects are already
        // active when it plays.
        this.damageEffectStateController.Execute(DamageEffectStateController.AnimationName.effect_damagescreen);
    }

    public void OnAnimationEnd()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
