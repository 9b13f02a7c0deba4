/*
 * Plays the hit-stop sound whenever an object tagged Player enters this trigger.
 */
using UnityEngine;

public class DieSETirggerObject : MonoBehaviour
{

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.CompareTag ("Player")) {
			SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_hitstop);
		}
	}
}
