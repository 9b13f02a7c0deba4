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
            
			if (SingletonMonoBehaviour<Player>.Instance.InSuperDash || SingletonMonoBehaviour<Player>.Instance.InStartDash) {
				SingletonMonoBehaviour<SoundManager>.Instance.runSe (SoundManager.SE_ID.se_run_homerun);
			} else if (SingletonMonoBehaviour<Player>.Instance.InJump ()) {
				if (SingletonMonoBehaviour<Player>.Instance.CurrentState == Player.State.JumpDown && !SingletonMonoBehaviour<Player>.Instance.InSuperDash) {
					SingletonMonoBehaviour<SoundManager>.Instance.runSe (SoundManager.SE_ID.se_run_hit);
					SingletonMonoBehaviour<Player>.Instance.StumpJump ();
				}
			} else {
                
                
				SingletonMonoBehaviour<StaminaManager>.Instance.DecStamina (Damage);
				SingletonMonoBehaviour<DamageEffectManager>.Instance.ExecuteAnimation ();
				SingletonMonoBehaviour<SoundManager>.Instance.runSe (SoundManager.SE_ID.se_run_damage);
				SingletonMonoBehaviour<SoundManager>.Instance.runSe (SoundManager.SE_ID.se_run_hit);
				SingletonMonoBehaviour<SoundManager>.Instance.runSe (SoundManager.VOICE_ID.VOICE_damage_01);

				SingletonMonoBehaviour<EffectAnimationManager>.Instance.RunEffectAnimation (EffectAnimationManager.Effect.effect_damage, transform.position + new Vector3 (0f, 0.5f, 0f), default(Quaternion), SingletonMonoBehaviour<Player>.Instance.transform, 0.2f);

				SingletonMonoBehaviour<Player>.Instance.HitEnemyCount ++;
			}

			transform.GetChild (0).gameObject.SetActive (false);

			moveObject.col2d.enabled = false;
			moveObject.Active = false;
			rb2d.isKinematic = false;
			rb2d.velocity = Vector3.zero;
			rb2d.gravityScale = 10;
			rb2d.AddForce ((Vector3.up + Vector3.right).normalized * SingletonMonoBehaviour<Player>.Instance.ForceToObstacles);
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
