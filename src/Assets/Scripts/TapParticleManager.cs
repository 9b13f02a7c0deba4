/*
 * Plays a particle burst wherever the screen is touched or clicked, using one persistent instance
 * across scenes. Update maps the first touch or the mouse to world space with the main camera,
 * moves the particle object there and starts runParticle. pushButton sets a flag so that the next
 * burst uses the button color; runParticle reads the flag, picks the color, clears the flag, then
 * restarts the particles.
 */
using UnityEngine;
using System.Collections;

public class TapParticleManager : SingletonMonoBehaviour<TapParticleManager> {

	public GameObject TapParticle;
	public ParticleSystem ps;
	public string SotringLayerName;
	public int SotringOrder;
	public Color ParticleColorDefault;
	public Color ParticleColorButton;

    public bool isButton = false;
	
	public void Awake () {
		if (this != Instance)
		{
			Destroy(this.gameObject);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
		
		// Puts the particles on the configured sorting layer and order so they draw above other
		// renderers.
		var r = ps.GetComponent<Renderer>();
		r.sortingLayerName = SotringLayerName;
		r.sortingOrder = SotringOrder;
	}

	void Update () {

		// && binds tighter than ||, so this means a new first touch or a left mouse press.
		if(Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {

			var pos = Vector2.zero;

			Vector3 t;
			if( Input.touchCount > 0 ){
				t = Input.GetTouch(0).position;
				pos = Camera.main.ScreenToWorldPoint(t);
			}else{
				t = Input.mousePosition;
				pos = Camera.main.ScreenToWorldPoint(t);
			}

			TapParticle.transform.position = pos;
			// Assigning a Vector2 sets world z to 0, and this line also zeroes z in the parent's
			// space.
			TapParticle.transform.localPosition = new Vector3(TapParticle.transform.localPosition.x, TapParticle.transform.localPosition.y,0 );

			StartCoroutine(runParticle());
		}
	}

	IEnumerator runParticle()
	{
		TapParticle.SetActive(true);

        if (isButton){
			ps.startColor = ParticleColorButton;
        }else{
            ps.startColor = ParticleColorDefault;
        }
		// The button color applies to one burst only.
		isButton = false;

        // Waits in real time, so the delay still passes while the game is paused.
        yield return TapParticleManager.WaitForRealTime(0.06f);
		TapParticle.GetComponent<ParticleSystem>().Clear();

		// When paused, a restarting Simulate of one unscaled frame shows the burst instead of
		// Play.
		if (Time.timeScale<0.01f){
			ps.Simulate(Time.unscaledDeltaTime,true,true);
		}else{
			ps.Play();
		}
	}

    public void pushButton(){
        isButton = true;
        ps.startColor = ParticleColorButton;
    }
	
	
	/// <summary>
	/// Yields every frame until delay seconds of real time have passed; the outer loop runs once.
	/// </summary>
	public static IEnumerator WaitForRealTime(float delay)
	{
		while(true)
		{
			float pauseEndTime = Time.realtimeSinceStartup + delay;
			while (Time.realtimeSinceStartup < pauseEndTime)
			{
				yield return 0;
			}
			break;
		}
	}

}
