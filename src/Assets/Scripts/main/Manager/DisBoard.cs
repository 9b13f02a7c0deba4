/*
 * A distance-board obstacle: on contact it takes Damage from the player's stamina and is then
 * knocked away with physics. OnInit restores it for reuse from the pool.
 */
using UnityEngine;

public class DisBoard : MonoBehaviour, MapObjectInterface
{
    
	public DisBoardManager.DisBoardType Type;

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
			StaminaManager.Instance.DecStamina (Damage);

			// Stops further triggers, then lets gravity fling the board up and right while it
			// spins clockwise.
			moveObject.col2d.enabled = false;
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
		// Sets the body back to kinematic with zero gravity, which undoes the knock-away.
		rb2d.isKinematic = true;
		rb2d.gravityScale = 0;
		rb2d.angularVelocity = 0f;
        
	}

	public void OnInvisible ()
	{
        
	}
}
