/*
 * Runs the player character each frame. In the main game state it starts running, adds distance
 * from road speed times its own factor, drains stamina, ends timed dashes and raises the speed
 * level with distance. It then moves the body up and down, either following the road height or
 * falling under gravity. Public methods start jumps, dashes, revivals and the down animation, and
 * animation callbacks return it to running. State is CurrentState plus private flags for the used
 * air jump, landing, having fallen off screen and empty stamina.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// ランナー。道の高さに着地し、ジャンプ・ダッシュし、走った距離とスタミナを管理する
/// </summary>
public class Player : SingletonMonoBehaviour<Player>
{
	public enum State
	{
		Run,
		JumpUp,
		JumpDown,
		Down,
	}

	public enum DashType
	{
		Dash1,
		Dash2,
		Dash3,
		Dash4,
		Dash5,
	}

	public enum JumpType
	{
		Jump1,		// 地上から
		Jump2,		// 空中でもう一度
		Jump3,		// 敵を踏んだ
		Jump4,		// 大ジャンプ(復活)
	}

	public State CurrentState = State.Run;
	public ObscuredFloat Speed = 0f;			// 道と背景のスクロール倍率。走り出すまで0
	public ObscuredDouble RunDist = 0;			// 走った距離(m)
	public ObscuredInt JumpCount = 0;
	public ObscuredInt MaxSpeedCount = 0;
	public ObscuredInt MaxJumpCount = 0;
	public ObscuredInt HitEnemyCount = 0;
	public ObscuredBool FallFlag = false;
	public bool InSuperDash;
	public bool InStartDash;
	public float ForceToObstacles = 12f;		// 敵を弾き飛ばす力

	/// <summary>
	/// Speed factor per DashType, indexed by int value, from 1.0 for Dash1 up to 1.6 for Dash5.
	/// </summary>
	public float[] DashSpeeds = { 1f, 1.15f, 1.3f, 1.45f, 1.6f };
	/// <summary>
	/// Starting upward velocity per JumpType in the same order: 11 from the ground, 10 in the air,
	/// 9 for a stomp and 15 for a revive.
	/// </summary>
	public float[] JumpPowers = { 11f, 10f, 9f, 15f };
	public float Gravity = 30f;
	public float DashUpDistance = 400f;			// この距離ごとにスピードが上がる
	public float MeterPerUnit = 1.5f;			// スクロール1単位の距離(m)
	public float SuperDashSpeed = 2.5f;
	public float StartDashTime = 3f;
	public float StartDashDistance = 300f;

	private PlayerStateContoller stateController;
	private DashType dash = DashType.Dash1;
	/// <summary>
	/// Vertical speed in units per second, used only while jumping or falling.
	/// </summary>
	private float vy;
	private bool airJumped;
	private bool landing;
	private bool dropped;
	private bool emptied;
	private float dashTime;
	/// <summary>
	/// Absolute RunDist at which the current timed dash ends.
	/// </summary>
	private double dashEndDist;

	void Awake ()
	{
		// The behaviour on this object's Animator; every animation change goes through it.
		stateController = GetComponent<Animator> ().GetBehaviour<PlayerStateContoller> ();
	}

	void Update ()
	{
		float dt = Time.deltaTime;
		// A zero delta, as when time is paused, skips the whole update including movement.
		if (dt <= 0f) {
			return;
		}
		PlaySceneManager psm = PlaySceneManager.Instance;
		bool main = psm.GameState == GameState.PLAYGAME_MAIN;

		//走り出し
		if (main && Speed == 0f && CurrentState != State.Down && !dropped) {
			Dash (dash);
		}

		if (main) {
			// For example, road speed 8, Speed 1.15, dt 0.02 and 1.5 m per unit add 0.276 m.
			RunDist += RoadManager.Instance.Speed * Speed * dt * MeterPerUnit;
			DistanceManager.Instance.SetDistance (RunDist);

			//スタミナは走っている間減る
			if (!dropped && CurrentState != State.Down) {
				StaminaManager stamina = StaminaManager.Instance;
				stamina.DecStamina (stamina.RunStaminaRate * dt);
				// The empty callback fires once, because emptied stays set until a revive clears
				// it. The return skips movement for that frame.
				if (stamina.Stamina <= 0f && !emptied) {
					emptied = true;
					psm.OnStaminaEmpty ();
					return;
				}
			}

			//スタートダッシュ・無敵ダッシュの終わり
			if (InSuperDash || InStartDash) {
				dashTime -= dt;
				// The dash ends when either its time runs out or its end distance is reached,
				// whichever comes first.
				if (dashTime <= 0f || RunDist >= dashEndDist) {
					endDash ();
				}
			} else {
				//走った距離でスピードが上がる
				int level = Mathf.Min ((int)DashType.Dash5, (int)(RunDist / DashUpDistance));
				if (level > (int)dash) {
					Dash ((DashType)level);
				}
			}
		}
		move (dt);
	}

	//道の高さに合わせて上下に動く
	void move (float dt)
	{
		if (dropped) {
			return;
		}
		RoadManager road = RoadManager.Instance;
		// A result equal to DEFAULT_Y is taken to mean there is no road under the runner.
		float ground = road.GetY (transform.position.x);
		bool hasGround = ground != RoadManager.DEFAULT_Y;
		Vector3 pos = transform.localPosition;

		// On the ground the height snaps to the road. Reaching a hole starts a fall from zero
		// vertical speed, except during a timed dash.
		if (CurrentState == State.Run || CurrentState == State.Down) {
			if (hasGround) {
				pos.y = ground;
			} else if (CurrentState == State.Run && !InSuperDash && !InStartDash) {
				//穴に落ちる
				CurrentState = State.JumpDown;
				vy = 0f;
			}
		} else {
			// Velocity is updated first, then position with the new velocity.
			vy -= Gravity * dt;
			pos.y += vy * dt;
			// The switch from rising to falling happens on the frame vy turns negative.
			if (vy < 0f && CurrentState == State.JumpUp) {
				CurrentState = State.JumpDown;
				stateController.Execute (animationName ("player_jumpdown_", jumpLevel ()));
			}
			// During a timed dash over a hole, any downward move is cancelled so the runner keeps
			// its height.
			if ((InSuperDash || InStartDash) && !hasGround && pos.y < transform.localPosition.y) {
				//ダッシュ中は穴の上を走り抜ける
				pos.y = transform.localPosition.y;
				vy = 0f;
			}
			// Landing needs vy of zero or less and the new height within 0.5 below the road top.
			// With the road at 0, a height of -0.3 lands, while -0.7 keeps falling.
			if (vy <= 0f && hasGround && pos.y <= ground && pos.y >= ground - 0.5f) {
				pos.y = ground;
				land ();
			}
		}
		transform.localPosition = pos;

		// Ending up more than 1 unit below the camera's screenRect.y counts as dropping.
		if (transform.position.y < PlaySceneCameraControll.Instance.screenRect.y - 1f) {
			drop ();
		}
	}

	void land ()
	{
		CurrentState = State.Run;
		vy = 0f;
		airJumped = false;
		// While landing is true, Dash does not switch to the dash animation. It stays true until
		// the landing animation ends or a new jump starts.
		landing = true;
		stateController.Execute (animationName ("player_jumpland_", jumpLevel ()));
		SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_jump_land);
		runEffect (EffectAnimationManager.Effect.effect_landing);
	}

	//画面の下まで落ちた
	void drop ()
	{
		// dropped stops movement, the running start and stamina use until ReviveJump clears it.
		dropped = true;
		vy = 0f;
		Speed = 0f;
		FallFlag = true;
		SoundManager.Instance.runRandomVoice (SoundManager.VoiceType.Fall);
		PlaySceneManager.Instance.OnPlayerDrop ();
	}

	public bool InJump ()
	{
		return CurrentState == State.JumpUp || CurrentState == State.JumpDown;
	}

	// タップ: 地上ならジャンプ、空中では一度だけもう一度
	public void Jump ()
	{
		// Taps are ignored after dropping and while down. A third tap in the air is also ignored
		// and is not counted.
		if (dropped || CurrentState == State.Down) {
			return;
		}
		if (CurrentState == State.Run) {
			Jump (JumpType.Jump1);
		} else if (!airJumped) {
			Jump (JumpType.Jump2);
			// MaxJumpCount counts only second jumps, while JumpCount counts every accepted tap
			// jump.
			MaxJumpCount++;
		} else {
			return;
		}
		JumpCount++;
	}

	public void Jump (JumpType type)
	{
		CurrentState = State.JumpUp;
		// The int value picks both the power and the animation number; Jump2, for example, uses 10
		// and player_jumpup_2.
		vy = JumpPowers [(int)type];
		// Only an air jump uses up the second jump, so a stomp or revive jump still allows one
		// more.
		airJumped = type == JumpType.Jump2;
		landing = false;
		stateController.Execute (animationName ("player_jumpup_", (int)type));
		SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_jump);
		switch (type) {
		case JumpType.Jump1:
			SoundManager.Instance.runRandomVoice (SoundManager.VoiceType.Jump1);
			runEffect (EffectAnimationManager.Effect.effect_jump);
			break;
		case JumpType.Jump2:
			SoundManager.Instance.runRandomVoice (SoundManager.VoiceType.Jump2);
			runEffect (EffectAnimationManager.Effect.effect_jump);
			break;
		case JumpType.Jump3:
			runEffect (EffectAnimationManager.Effect.effect_blow_1);
			break;
		case JumpType.Jump4:
			SoundManager.Instance.runRandomVoice (SoundManager.VoiceType.BigJump);
			runEffect (EffectAnimationManager.Effect.effect_suprer_jump);
			break;
		}
	}

	// スピードの段階を変える。上がったときは演出を出す
	public void Dash (DashType type)
	{
		// A call with the same level, as from endDash and the running start, refreshes speed and
		// animation without the rise effects.
		bool rise = type > dash;
		dash = type;
		// During a timed dash the level is recorded, but Speed stays at the dash speed.
		if (!InSuperDash && !InStartDash) {
			Speed = DashSpeeds [(int)type];
		}
		// While landing, the dash animation is held back; OnAnimationEnd starts it afterwards.
		if (CurrentState == State.Run && !landing) {
			stateController.Execute (animationName ("player_dash_", (int)type));
		}
		if (rise) {
			SpdUpEffectManager.Instance.ExecuteAnimation ();
			SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_dash);
			runEffect (EffectAnimationManager.Effect.effect_dush);
			if (type == DashType.Dash5) {
				MaxSpeedCount++;
			}
		}
	}

	//敵を上から踏んだ
	public void StumpJump ()
	{
		Jump (JumpType.Jump3);
	}

	//無敵ダッシュ(靴)
	public void SuperDash (float time, float distance)
	{
		InSuperDash = true;
		beginDash (time, distance);
	}

	//スタートダッシュ(はちまき)
	public void StartDash ()
	{
		InStartDash = true;
		beginDash (StartDashTime, StartDashDistance);
	}

	void beginDash (float time, float distance)
	{
		dashTime = time;
		// For example, a start dash at RunDist 1000 ends at 1300 m or after 3 seconds.
		dashEndDist = RunDist + distance;
		Speed = SuperDashSpeed;
		Fire.Instance.ExecuteAnimation ();
		SoundManager.Instance.runSe (SoundManager.SE_ID.se_run_dash);
	}

	void endDash ()
	{
		InSuperDash = false;
		InStartDash = false;
		Fire.Instance.ExitAnimation ();
		// Both flags are cleared first, so Dash restores the stored level's speed factor.
		Dash (dash);
	}

	//穴から大ジャンプで戻る
	public void ReviveJump ()
	{
		dropped = false;
		emptied = false;
		Vector3 pos = transform.localPosition;
		// Puts the runner at the camera's screenRect.y, converted into the parent's local space,
		// before the revive jump launches it.
		pos.y = transform.parent.InverseTransformPoint (new Vector3 (0f, PlaySceneCameraControll.Instance.screenRect.y, 0f)).y;
		transform.localPosition = pos;
		// drop set Speed to 0, so it is restored from the current level here.
		Speed = DashSpeeds [(int)dash];
		Jump (JumpType.Jump4);
	}

	//倒れたところから走り直す
	public void ReviveDash ()
	{
		emptied = false;
		Speed = DashSpeeds [(int)dash];
		stateController.Execute (animationName ("player_dash_", (int)dash));
	}

	//スタミナ切れで倒れる。倒れ終わるとPlaySceneManagerに知らせる
	public void ExecuteDownAnimation ()
	{
		CurrentState = State.Down;
		Speed = 0f;
		// endDash calls Dash, which restores Speed, so Speed is zeroed again afterwards.
		if (InSuperDash || InStartDash) {
			endDash ();
			Speed = 0f;
		}
		stateController.Execute (PlayerStateContoller.AnimationName.player_down);
	}

	public void OnAnimationEnd ()
	{
		// Only the down and landing animations act on their end; other ends are ignored.
		if (CurrentState == State.Down) {
			PlaySceneManager.Instance.OnPlayerDownAnimationEnd ();
		} else if (landing) {
			landing = false;
			stateController.Execute (animationName ("player_dash_", (int)dash));
		}
	}

	//倒れた状態から抜けたら、また走れる
	public void OnAnimatorStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Leaving the down state returns the runner to Run only if it is still marked Down.
		if (stateInfo.IsName (PlayerStateContoller.AnimationName.player_down.ToString ()) && CurrentState == State.Down) {
			CurrentState = State.Run;
		}
	}

	int jumpLevel ()
	{
		return airJumped ? 1 : 0;
	}

	PlayerStateContoller.AnimationName animationName (string prefix, int index)
	{
		// Builds a name such as player_jumpup_2 from the prefix and index + 1. Enum.Parse throws
		// if no AnimationName has that name.
		return (PlayerStateContoller.AnimationName)System.Enum.Parse (typeof(PlayerStateContoller.AnimationName), prefix + (index + 1));
	}

	void runEffect (EffectAnimationManager.Effect effect)
	{
		// The effect is created at the runner's world position, with the road's MapObjContainer
		// passed as the container.
		EffectAnimationManager.Instance.RunEffectAnimation (effect, transform.position, default(Quaternion), RoadManager.Instance.MapObjContainer, 0.2f);
	}
}
