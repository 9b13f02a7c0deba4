/*
 * Road pickup that applies its effect when an object tagged "Player" enters its 2D trigger, then
 * tells its MoveObject to become invisible. Effect is a score amount for candy and a stamina
 * amount for both drink types; shoes use InvincibleTime and InvincibleDistance instead.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Item : MonoBehaviour, MapObjectInterface {
	public ItemManager.ItemType Type;
	public ObscuredFloat Effect = 2000f;
	public ObscuredFloat InvincibleTime = 5f;
	public ObscuredFloat InvincibleDistance = 500f;
	public MoveObject moveObject;

	void Awake () {
		// Hands this item to its MoveObject as the map object that component moves.
		moveObject.MapObject = this;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D col){

		if (col.gameObject.tag == "Player") {
			RunEffect();
			moveObject.Invisible ();
		}
	}

	void RunEffect(){

		// Candy converts Effect to an int score (2000 by default); drink and drink_big share one
		// branch that adds Effect as stamina.
		switch (Type) {
			case ItemManager.ItemType.candy:
				SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_candy);
				ScoreManager.Instance.AddScore ((int)Effect);
				EffectAnimationManager.Instance.RunEffectAnimation (EffectAnimationManager.Effect.effect_candy, transform.position + new Vector3(-0.5f,0f,0f), new Quaternion (), RoadManager.Instance.MapObjContainer, 0.2f);
				break;
			case ItemManager.ItemType.drink:
			case ItemManager.ItemType.drink_big:
				SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_heal);
				StaminaManager.Instance.AddStamina (Effect);
				EffectAnimationManager.Instance.RunEffectAnimation (EffectAnimationManager.Effect.effect_sportsdrink, transform.position + new Vector3(-0.5f,0f,0f), new Quaternion (), RoadManager.Instance.MapObjContainer, 0.2f);
				EffectAnimationManager.Instance.RunEffectAnimation (EffectAnimationManager.Effect.effect_recovery, Player.Instance.transform.position + new Vector3(0f,2f,0f), new Quaternion (), Player.Instance.transform, 0.2f);
				break;
			case ItemManager.ItemType.shoes:
				// During game over the shoes give nothing, but the trigger still hides the item
				// afterwards, because only RunEffect returns here.
				if (PlaySceneManager.Instance.GameState == GameState.PLAYGAME_GAMEOVER) {
					return;
				}
				SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_invincible);
				Player.Instance.SuperDash (InvincibleTime, InvincibleDistance);
				EffectAnimationManager.Instance.RunEffectAnimation (EffectAnimationManager.Effect.effect_shoes, transform.position + new Vector3(-0.5f,0f,0f), new Quaternion (), RoadManager.Instance.MapObjContainer, 0.2f);
				break;
		}
	}

	public void OnInit(){}
	public void OnInvisible(){}
}
