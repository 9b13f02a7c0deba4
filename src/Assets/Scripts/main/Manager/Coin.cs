/*
 * A collectible coin: when the player touches it, it plays a sound, adds one to the coin count,
 * shows an effect and then calls moveObject.Invisible.
 */
using UnityEngine;

public class Coin : MonoBehaviour,MapObjectInterface {

	public CoinManager.CoinType Type;
    
	public MoveObject moveObject;
    
	// Use this for initialization
	void Awake () {
		// Links the MoveObject back to this coin through the shared map-object interface.
		moveObject.MapObject = this;
	}
	
	void Start () {
	}
	
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "Player") {

			SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_coin);

			CoinCountManager.Instance.AddCoin (1);
			EffectAnimationManager.Instance.RunEffectAnimation (EffectAnimationManager.Effect.effect_coin, transform.position + new Vector3 (-0.5f, 0f, 0f), default(Quaternion), RoadManager.Instance.MapObjContainer, 0.2f);

			moveObject.Invisible ();
		}

	}

	public void OnInit ()
	{
        
	}

	public void OnInvisible ()
	{
        
	}
}
