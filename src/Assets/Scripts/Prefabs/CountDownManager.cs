/*
 * Shows the countdown overlay. Awake caches the state controller from the Animator.
 * ExecuteAnimation turns on every child and plays the countdown state. StopAnimation or
 * OnAnimationEnd turn the children off again.
 */
using UnityEngine;

public class CountDownManager : SingletonMonoBehaviour<CountDownManager>
{
    private CountDownStateController countDownStateController;

    void Awake()
    {
        Animator anim = this.GetComponent<Animator>();
        // GetBehaviour gives the first CountDownStateController on this Animator's states;
        // ExecuteAnimation and StopAnimation both depend on it being set here.
        countDownStateController = anim.GetBehaviour<CountDownStateController>();
    }

    private void Start()
    {
        var pos = PlaySceneCameraControll.Instance.transform.position;

        // Only x follows the camera, so the overlay is centered horizontally while y and z keep
        // their scene values.
        transform.position = new Vector3(pos.x, transform.position.y, transform.position.z);

    }

    public void ExecuteAnimation()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(true);
        }

        this.countDownStateController.Execute(CountDownStateController.AnimationName.countdown);
    }

    ///<remarks>
    ///startボタンもしくはshareボタンが押された際、CountDownのアニメーションを停止する
    ///</remarks>
    public void StopAnimation()
    {
        this.countDownStateController.CurrentAnimator.Stop();
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void OnAnimationEnd()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(false);
        }
        // Puts the game clock back to normal speed once the countdown has played out.
        Time.timeScale = 1;
    }
}
