/*
 * Shows the game-over overlay. Awake caches the GameOverStateController, and Start centers the
 * overlay on the camera's x and scales it to the screen aspect. ExecuteAnimation turns the
 * children on and plays the gameover state. OnAnimationEnd reports to PlaySceneManager before
 * hiding the children.
 */
using UnityEngine;

public class GameOver : SingletonMonoBehaviour<GameOver>
{
    private GameOverStateController gameOverStateController;

    void Awake()
    {
        Animator anim = this.GetComponent<Animator>();
        gameOverStateController = anim.GetBehaviour<GameOverStateController>();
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

        // Straight line through (aspect 1, scale 0.8) and (16/9, 1): an aspect of 4/3 gives 0.8 +
        // 0.2 / 0.778 × 0.333 ≈ 0.886. It is not clamped, so wider screens scale past 1.
        float target = o_y + (cand_y - o_y) / (cand_x - o_x) * (aspect - o_x);

        transform.localScale = new Vector3(target, target, 1f);
    }

    public void ExecuteAnimation()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(true);
        }

        this.gameOverStateController.Execute(GameOverStateController.AnimationName.gameover);
    }

    public void OnAnimationEnd()
    {
        PlaySceneManager.Instance.OnGameOverAnimationEnd();
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
