/*
 * Fades a splash sprite in, holds it, fades it out, then loads the title scene named in the
 * SplashSetting asset from Resources. Update runs a phase machine on one timer, which resets at
 * each phase change. A tap that ends after fade-in skips straight to loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Garvevik
{
	public class SplashManager : MonoBehaviour
	{


		public enum Phase
		{
			INIT,
			FADE_IN,
			STAY,
			FADE_OUT,
			LOAD_NEXT_SCENE,
		}

		float FadeDuration = 2.0f;
		float StayDuration = 1.5f;

		SpriteRenderer m_SpriteRenderer;
		float CurTime;
		float ColorRatio;

		public static string TitleSceneName;

		Phase m_Phase;

		// Use this for initialization
		void Awake ()
		{
			m_SpriteRenderer = GetComponent<SpriteRenderer> ();
			m_SpriteRenderer.color = new Color (0, 0, 0, 0);
			CurTime = 0.0f;

			m_Phase = Phase.INIT;

			var splashSetting = Resources.Load<SplashSetting> ("SplashSetting");

			// This field is static, so any later splash overwrites the scene name for every
			// reader.
			TitleSceneName = splashSetting.TitleSceneName;
		}

		// Update is called once per frame
		void Update ()
		{
			if (m_Phase != Phase.INIT)
			{
				// Taps are ignored during INIT and FADE_IN, so the splash can only be skipped once
				// fully faded in.
				if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Ended && m_Phase != Phase.FADE_IN && m_Phase != Phase.INIT)
				{
					m_Phase = Phase.LOAD_NEXT_SCENE;
					m_SpriteRenderer.color = Color.white * 0;
					return;
				}
			}

			CurTime += Time.deltaTime;
			// The color is applied before the switch updates ColorRatio, so each frame shows the
			// previous frame's ratio; multiplying white scales RGB and alpha together.
			m_SpriteRenderer.color = Color.white * ColorRatio;

			switch (m_Phase)
			{
				case Phase.INIT:
					m_Phase = Phase.FADE_IN;
					break;
				case Phase.FADE_IN:
					// With FadeDuration 2.0, t=0.5 gives a ratio of 0.25, i.e. color (0.25, 0.25,
					// 0.25, 0.25).
					ColorRatio = CurTime / FadeDuration;
					if (CurTime > FadeDuration)
					{
						CurTime = 0;
						m_Phase = Phase.STAY;
					}
					break;
				case Phase.STAY:
					ColorRatio = 1;
					if (CurTime > StayDuration)
					{
						CurTime = 0;
						m_Phase = Phase.FADE_OUT;
					}
					break;
				case Phase.FADE_OUT:
					// The timer restarts at 0, so t=0.5 gives (2.0-0.5)/2.0 = 0.75, reaching 0 at
					// t=2.0.
					ColorRatio = (FadeDuration - CurTime) / FadeDuration;
					if (CurTime > FadeDuration)
					{
						CurTime = 0;
						m_Phase = Phase.LOAD_NEXT_SCENE;
					}
					break;
				case Phase.LOAD_NEXT_SCENE:
					// With no scene name, the error is logged and the phase stays unchanged, so
					// the check repeats every frame.
					if (string.IsNullOrEmpty (TitleSceneName))
					{
						Debug.LogError ("NextScene is Null.");
					}
					else
					{
						m_SpriteRenderer.color = Color.white * 0;
						SceneManager.LoadScene (TitleSceneName);
					}
					break;
			}
		}
	}
}
