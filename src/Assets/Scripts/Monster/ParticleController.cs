/*
 * Keeps a particle system moving while the time scale is below 0.1 by simulating it with unscaled
 * time. Normal playback resumes once time runs again.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour {

	public ParticleSystem ps;
	private bool unscaled;
	void Awake(){
	}

	void Update () {
		if(Time.timeScale < 0.1){
			ps.Simulate(Time.unscaledDeltaTime,true,false);
			unscaled = true;
		}else if(unscaled){
			unscaled = false;

			// Play is called only if the particle system has not passed its duration.
			if(ps.time < ps.duration){
				ps.Play();
			}
		}
	}
}
