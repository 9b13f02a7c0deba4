/*
 * Plays the ready-go overlay. Awake caches the ReadyGoStateController, and Start centers and
 * aspect-scales the overlay. ExecuteAnimation turns on the children and plays the state.
 * OnSoundFrame plays the go sound effect and a random start voice. OnAnimationEnd hides the
 * children and calls PlaySceneManager.OnPopUpEnd.
 */
using UnityEngine;

public class ReadyGo : SingletonMonoBehaviour<ReadyGo>
{
    private ReadyGoStateController readyGoStateController;

    void Awake()
    {
        Animator anim = this.GetComponent<Animator>();
        readyGoStateController = anim.GetBehaviour<ReadyGoStateController>();
    }

    private void Start()
    {
        var pos = PlaySceneCameraControll.Instance.transform.position;
        transform.position = new Vector3(pos.x, transform.position.y, transform.position.z);
        float aspect = PlaySceneCameraControll.Instance.screenRect.width / PlaySceneCameraControll.Instance.screenRect.height;
        float o_x = 1f;//original
        float o_y = 0.8f;//original
        float cand_x = 16f / 9f;//candidate
        float cand_y = 1f;//candidate

        // Same scale line as the game-over overlay: a square screen gives 0.8, 16:9 gives 1, and
        // 2:1 gives about 1.06.
        float target = o_y + (cand_y - o_y) / (cand_x - o_x) * (aspect - o_x);

        transform.localScale = new Vector3(target, target, 1f);

    }

    public void ExecuteAnimation()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(true);
        }

        this.readyGoStateController.Execute(ReadyGoStateController.AnimationName.ReadyGo);
    }

    public void OnAnimationEnd()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        // Children are hidden first; only then is the scene manager told the pop-up is finished.
        PlaySceneManager.Instance.OnPopUpEnd();
    }

    public void OnSoundFrame()
    {
        SoundManager.Instance.runSe(SoundManager.SE_ID.se_run_go);
        SoundManager.Instance.runRandomVoice(SoundManager.VoiceType.Start);
    }
}
