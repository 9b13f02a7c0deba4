/*
 * Scrolls a set of effect transforms leftward while active, and wraps each one back to the right
 * once it leaves the left side of the camera's screenRect.
 */
using UnityEngine;

public class SpdEffectManager : SingletonMonoBehaviour<SpdEffectManager>
{
    public GameObject Container;
    public Transform[] Effects;
    public bool isActive;
    public float Speed = 10F;
    public float Size = 8F;

    void Start()
    {
    }

    void Update()
    {
        if (isActive == false)
        {
            return;
        }
        for (int i = 0; i < Effects.Length; i++)
        {
            Effects[i].localPosition += Vector3.left * Speed * Time.deltaTime;
            // With Size 8 the right edge is x + 4. Once that edge passes screenRect.x, the effect
            // jumps right by the screen width plus 8, so it comes back in from beyond the right
            // side.
            float right_edge = Effects[i].position.x + Size / 2;
            if (right_edge < PlaySceneCameraControll.Instance.screenRect.x)
            {
                Effects[i].localPosition += new Vector3(PlaySceneCameraControll.Instance.screenRect.width + Size, 0, 0);
            }
        }
    }

    public void DisActivate()
    {
        this.isActive = false;
        for (int i = 0; i < Effects.Length; i++)
        {
            Effects[i].localPosition += new Vector3(PlaySceneCameraControll.Instance.screenRect.width + Size, 0, 0);
        }
        Container.SetActive(false);
    }

    public void Activate()
    {
        this.Container.SetActive(true);
        this.isActive = true;
    }
}
