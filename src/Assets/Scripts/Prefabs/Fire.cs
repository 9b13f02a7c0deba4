/*
 * Shows a fire effect made of a back and a front object; while active, it follows the player each
 * frame, offset 1.2 left and 2.5 up.
 */
using UnityEngine;

public class Fire : SingletonMonoBehaviour<Fire>
{
	public bool active;
	public GameObject back;
	public GameObject front;

	void Awake()
	{
		active = false;
		this.back.SetActive(false);
		this.front.SetActive(false);
	}

	void Update()
	{
		if (active)
		{
			transform.position = Player.Instance.transform.position + new Vector3(-1.2F, 2.5F, 0);
		}
	}

	public void ExecuteAnimation()
	{
		active = true;
		this.back.SetActive(true);
		this.front.SetActive(true);
	}

	public void ExitAnimation()
	{
		active = false;
		this.back.SetActive(false);
		this.front.SetActive(false);
	}
}
