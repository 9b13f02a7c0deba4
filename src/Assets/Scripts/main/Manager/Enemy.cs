/*
 * A ground enemy that reacts to the player in one of three ways and then always tumbles away. A
 * dashing player sends it off with a home-run sound. A player falling in a jump stomps it and
 * bounces via StumpJump. Otherwise the player loses stamina and gets damage feedback. OnInit
 * undoes the knock-away for reuse.
 */
using UnityEngine;

public class Enemy : MonoBehaviour, MapObjectInterface
{

	public EnemyManager.EnemyType Type;

	public MoveObject moveObject;

	public Rigidbody2D rb2d;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Damage;
	// Use this for initialization
	void Awake ()
	{
		moveObject.MapObject = this;
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
        
	}

	void OnTriggerEnter2D (Collider2D col)
	{
        
		if (col.gameObject.CompareTag ("Player")) {
            
			if (Player.Instance.InSuperDash || Player.Instance.InStartDash) {
				SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_homerun);
			} else if (Player.Instance.InJump ()) {
				if (Player.Instance.CurrentState == Player.State.JumpDown && !Player.Instance.InSuperDash) {
					SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_hit);
					Player.Instance.StumpJump ();
				}
			} else {
                
                
				StaminaManager.Instance.DecStamina (Damage);
				DamageEffectManager.Instance.ExecuteAnimation ();
				SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_damage);
				SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_hit);
				SoundManager.Instance.runSe (SoundManager.VOICE_ID.VOICE_damage_01);

				EffectAnimationManager.Instance.RunEffectAnimation (EffectAnimationManager.Effect.effect_damage, transform.position + new Vector3 (0f, 0.5f, 0f), default(Quaternion), Player.Instance.transform, 0.2f);

				// Counted only in the damage branch.
				Player.Instance.HitEnemyCount ++;
			}

			// Runs for every branch: hides the first child, stops collisions and MoveObject
			// movement, and hands the body to gravity.
			transform.GetChild (0).gameObject.SetActive (false);

			moveObject.col2d.enabled = false;
			moveObject.Active = false;
			rb2d.isKinematic = false;
			rb2d.velocity = Vector3.zero;
			rb2d.gravityScale = 10;
			rb2d.AddForce ((Vector3.up + Vector3.right).normalized * Player.Instance.ForceToObstacles);
			rb2d.angularVelocity = -500f;

		}
	}

	public void OnInit ()
	{
        
		moveObject.col2d.enabled = true;
		rb2d.isKinematic = true;
		rb2d.gravityScale = 0;
		rb2d.angularVelocity = 0f;
        
		transform.GetChild (0).gameObject.SetActive (true);
        
	}

	public void OnInvisible ()
	{
        
	}
}
