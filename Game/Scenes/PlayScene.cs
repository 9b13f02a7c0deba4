/*
 * Builds the play scene. It starts with the kept managers and camera, then the scene manager, map
 * and three background layers, and a stage holding the road and the runner. Next come enemy, item,
 * coin and board prefabs made per enum value, plus effect prefabs, and finally the HUD, production
 * effects, pause UI and tap input. Several components are filled by reflection on field names such
 * as moveObject, rb2d, ShowPos, PoolPos, Label and Nums, so any type passed to MapPrefab or
 * Numbers must declare those public fields under exactly those names. Map prefab colliders start
 * disabled, and any bodies they get are kinematic.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Game.Kit;

namespace Game
{
	public static partial class Scenes
	{
		static void Play()
		{
			// Kept returns the camera object it created, so the controller is attached there and
			// given that object's Camera.
			GameObject camera = Kept();
			camera.AddComponent<PlaySceneCameraControll>().PlaySceneCamera = camera.GetComponent<Camera>();

			var psm = Obj<PlaySceneManager>("PlaySceneManager");
			psm.PoolingPosition = Obj("PoolingPosition", psm.transform).transform;
			// The pooling point sits at x -100, well to the left of the runner.
			psm.PoolingPosition.position = new Vector3(-100f, 0f, 0f);
			Obj<MapManager>("MapManager");
			Backgrounds();

			// 道とランナーは同じ高さの基準(Stage)の下に置く
			Transform stage = Obj("Stage").transform;
			// The stage is lowered by 2.5 units, and the road and runner positions below are local
			// to it.
			stage.position = new Vector3(0f, -2.5f, 0f);
			var road = Obj<RoadManager>("RoadManager", stage);
			// This is the base scroll speed; Player multiplies it by its own Speed factor and
			// MeterPerUnit to get distance.
			road.Speed = 8f;
			road.RoadPrefabs = Array.ConvertAll(Values<RoadManager.RoadPrefabName>(), n => new RoadManager.RoadPrefab { Name = n, Prefab = RoadPrefab(n) });
			road.MapObjContainer = Obj("MapObjContainer", road.transform).transform;
			road.HighJumpContainer = Obj("HighJumpContainer", road.transform).transform;
			road.DisboardContainer = Obj("DisboardContainer", road.transform).transform;

			GameObject runner = Obj("Player", stage);
			runner.tag = "Player";
			// The runner starts 5 units left of the stage origin, and its shadow copies this local
			// position.
			runner.transform.localPosition = new Vector3(-5f, 0f, 0f);
			runner.AddComponent<SpriteRenderer>().sprite = Sprite("runner");
			// The 0.8 by 1.6 collider has its bottom edge at the runner's origin. The body is
			// kinematic, so physics does not move it.
			Box(runner, 0.8f, 1.6f, true);
			runner.AddComponent<Rigidbody2D>().isKinematic = true;
			// player_down lasts 1 second, and every AnimationName starting with player_jumpland is
			// set to 0.15 seconds.
			Animator anim = Anim<PlayerStateContoller>(runner, "player_down", 1f);
			foreach (string n in Enum.GetNames(typeof(PlayerStateContoller.AnimationName))) {
				if (n.StartsWith("player_jumpland")) anim.SetLength(n, 0.15f);
			}
			runner.AddComponent<Player>();
			var shadow = Obj<Shadow>("Shadow", stage);
			shadow.transform.localPosition = runner.transform.localPosition;
			shadow.gameObject.AddComponent<SpriteRenderer>().sprite = Sprite("shadow");
			var die = Obj<DieSETirggerObject>("DieSETirggerObject", stage);
			die.transform.localPosition = new Vector3(0f, -4f, 0f);
			// The collider is 60 units wide and placed 4 units below the stage. Resetting the
			// offset centres the box on the object instead of resting it on top.
			Box(die.gameObject, 60f, 1f, true).offset = Vector2.zero;

			var enemies = Obj<EnemyManager>("EnemyManager");
			enemies.EmitPos = enemies.transform;
			// One prefab per EnemyType value, named after that value; each gets a kinematic body,
			// a 0.8 square collider and a damage value of 1000.
			enemies.Enemys = Array.ConvertAll(Values<EnemyManager.EnemyType>(), t => new EnemyManager.EnemyData { Type = t, Prefab = MapPrefab<Enemy>(t.ToString(), 0.8f, 0.8f, true, e => {
				e.Type = t;
				e.Damage = 1000f;
				// 子0: 当たったときに隠れる影
				Obj("Shadow", e.transform).AddComponent<SpriteRenderer>().sprite = Sprite("shadow");
			}) });
			var items = Obj<ItemManager>("ItemManager");
			// Effects are 100 for candy, 5000 for drink_big and 2000 for every other type. Items
			// get no body, so their rb2d field is left unset.
			items.Items = Array.ConvertAll(Values<ItemManager.ItemType>(), t => new ItemManager.ItemData { Type = t, Prefab = MapPrefab<Item>("item_" + t, 0.5f, 0.5f, false, i => {
				i.Type = t;
				i.Effect = t == ItemManager.ItemType.candy ? 100f : t == ItemManager.ItemType.drink_big ? 5000f : 2000f;
			}) });
			var coins = Obj<CoinManager>("CoinManager");
			// There is a single coin type, and its setup adds nothing beyond MapPrefab's shared
			// fields.
			coins.Coins = new[] { new CoinManager.CoinData { Type = CoinManager.CoinType.defaultCoin, Prefab = MapPrefab<Coin>("coin", 0.5f, 0.5f, false, c => { }) } };
			var boards = Obj<DisBoardManager>("DisBoardManager");
			boards.EmitPos = boards.transform;
			// The sprite is board_M for the Meter type and board_<int value> for every other type;
			// for example, a value of 2 gives board_2.
			boards.DisBoards = Array.ConvertAll(Values<DisBoardManager.DisBoardType>(), t => new DisBoardManager.DisBoardData { Type = t, Prefab = MapPrefab<DisBoard>("board_" + (t == DisBoardManager.DisBoardType.Meter ? "M" : ((int)t).ToString()), 0.6f, 1f, true, d => d.Type = t) });

			var effects = Obj<EffectAnimationManager>("EffectAnimationManager");
			// The none value is filtered out, so every other Effect gets a prefab with an Animator
			// and an AnimationCallBack.
			effects.EffectPrefabs = Array.ConvertAll(Array.FindAll(Values<EffectAnimationManager.Effect>(), e => e != EffectAnimationManager.Effect.none), e => {
				GameObject prefab = Engine.Prefab(e.ToString());
				prefab.AddComponent<Animator>();
				prefab.AddComponent<AnimationCallBack>();
				return new EffectAnimationManager.EffectPrefab { effect = e, Prefab = prefab };
			});

			Hud();
			Productions();
			Pause();

			var tap = Button<TapInput>("TapInput", null).GetComponent<Button>();
			// The area uses the screen size read when the scene is built, so later resolution
			// changes do not alter it.
			tap.tapArea = new Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height);
			var particle = Obj<ParticleController>("RunParticle");
			particle.ps = particle.gameObject.AddComponent<ParticleSystem>();
		}

		/// <summary>
		/// Lifts the box by half its height so its bottom edge sits at the object's origin; for
		/// example, height 1.6 gives an offset y of 0.8. Callers needing a different placement
		/// overwrite offset afterwards.
		/// </summary>
		static BoxCollider2D Box(GameObject go, float width, float height, bool enabled)
		{
			var box = go.AddComponent<BoxCollider2D>();
			box.size = new Vector2(width, height);
			box.offset = new Vector2(0f, height / 2f);
			box.enabled = enabled;
			return box;
		}

		// 道: 幅はチップの数 x MAP_TIP_SIZE、エリアごとの見た目を子に持つ
		static GameObject RoadPrefab(RoadManager.RoadPrefabName name)
		{
			GameObject prefab = Engine.Prefab(name.ToString());
			var sr = prefab.AddComponent<SlopeRoad>();
			// The enum's int value indexes this table, so only values 0 to 3 have a width. For
			// example, value 1 gives 45 × MAP_TIP_SIZE.
			sr.Width = new[] { 15, 45, 75, 105 }[(int)name] * MapData.MAP_TIP_SIZE;
			// One Road child per map area, with sprites road_area1, road_area2 and so on.
			sr.Roads = new GameObject[MapData.MAP_AREA_NUM];
			for (int i = 0; i < sr.Roads.Length; i++) {
				sr.Roads[i] = Obj("Road", prefab.transform);
				sr.Roads[i].AddComponent<SpriteRenderer>().sprite = Sprite("road_area" + (i + 1));
			}
			// The collider spans the road from its left end: x is half the width, and y -0.5 puts
			// the box's top edge at the origin.
			Box(prefab, sr.Width, 1f, true).offset = new Vector2(sr.Width / 2f, -0.5f);
			return prefab;
		}

		// マップに流すオブジェクトのプレハブ: 当たり判定は置かれたときに有効になる
		static GameObject MapPrefab<T>(string sprite, float width, float height, bool body, Action<T> setup) where T : MonoBehaviour
		{
			// The MoveObject is flagged as ground, and the collider is created disabled; a
			// kinematic Rigidbody2D is added only when body is true. T is then added and its
			// moveObject and rb2d fields are set by reflection. If GetField finds no such field it
			// returns null, and SetValue on that null fails.
			GameObject prefab = Engine.Prefab(sprite);
			var mo = prefab.AddComponent<MoveObject>();
			mo.ground = true;
			mo.col2d = Box(prefab, width, height, false);
			Rigidbody2D rb = null;
			if (body) {
				rb = prefab.AddComponent<Rigidbody2D>();
				rb.isKinematic = true;
			}
			prefab.AddComponent<SpriteRenderer>().sprite = Sprite(sprite);
			T t = prefab.AddComponent<T>();
			typeof(T).GetField("moveObject").SetValue(t, mo);
			if (rb != null) typeof(T).GetField("rb2d").SetValue(t, rb);
			// setup runs last, so it can rely on the fields filled above.
			setup(t);
			return prefab;
		}

		static void Backgrounds()
		{
			var bg = Obj<BackGroundManager>("BackGroundManager");
			// Layer l scrolls at 2 + 2l (2, 4 or 6) and its z is 10 - l, so layers created later
			// are both nearer and faster.
			bg.Layers = new BackGroundScroller[3];
			for (int l = 0; l < 3; l++) {
				var layer = Obj<BackGroundScroller>("BackGroundLayer" + (l + 1), bg.transform);
				layer.Layer = (BackGroundManager.Layer)l;
				layer.Speed = 2f + 2f * l;
				layer.Size = 20f;
				// The first two layers get one sprite per map area and show sprite 0 on all three
				// tiles. The third gets six sprites, and tile i shows sprite i.
				layer.Sprites = new Sprite[l < 2 ? MapData.MAP_AREA_NUM : 6];
				for (int i = 0; i < layer.Sprites.Length; i++) layer.Sprites[i] = Sprite("bg" + (l + 1) + "_" + (i + 1));
				layer.BGs = new Transform[3];
				for (int i = 0; i < 3; i++) {
					layer.BGs[i] = Obj("BG", layer.transform).transform;
					// Tiles sit one Size apart, at x = 0, 20 and 40.
					layer.BGs[i].localPosition = new Vector3(i * layer.Size, 0f, 10f - l);
					layer.BGs[i].gameObject.AddComponent<SpriteRenderer>().sprite = layer.Sprites[l < 2 ? 0 : i];
				}
				bg.Layers[l] = layer;
			}
		}

		// 数字のプレハブ(0-9とカンマ)。表示位置と待機位置を持つ
		static T Numbers<T>(string name, Vector3 at, Func<int, GameObject, object> data) where T : MonoBehaviour
		{
			// Beyond MonoBehaviour, T is unknown at compile time, so its ShowPos, PoolPos,
			// optional Label and Nums fields and its nested NumData type are found by reflection.
			// The data callback turns each index and prefab into a NumData value. Indices 0 to 9
			// use the digit sprites and index 10 the comma, giving 11 entries.
			var manager = Obj<T>(name);
			manager.transform.position = at;
			Type type = typeof(T);
			var show = (RectTransform)Obj(name + "Numbers", manager.transform).transform;
			var pool = (RectTransform)Obj(name + "Pool", manager.transform).transform;
			// The pool parent is moved to -10000, -10000.
			pool.position = new Vector3(-10000f, -10000f, 0f);
			type.GetField("ShowPos").SetValue(manager, show);
			type.GetField("PoolPos").SetValue(manager, pool);
			var label = type.GetField("Label");
			// Without a Label field no label is made. Otherwise the image is named <name>Label
			// with the sprite <lowercased name>_label, such as score_label.
			if (label != null) label.SetValue(manager, Image(name + "Label", manager.transform, name.ToLower() + "_label").transform);
			var nums = Array.CreateInstance(type.GetNestedType("NumData"), 11);
			for (int i = 0; i < 11; i++) {
				GameObject prefab = Engine.Prefab("Num");
				prefab.AddComponent<Image>().sprite = Sprite(i < 10 ? i.ToString() : ",");
				nums.SetValue(data(i, prefab), i);
			}
			type.GetField("Nums").SetValue(manager, nums);
			return manager;
		}

		static void Hud()
		{
			var stamina = Obj<StaminaManager>("StaminaManager");
			stamina.transform.position = new Vector3(-400f, 320f, 0f);
			stamina.Back = Image("StaminaBack", stamina.transform);
			stamina.Gauge = Image("StaminaGauge", stamina.transform);
			stamina.GaugeRect = (RectTransform)stamina.Gauge.transform;
			stamina.Front = Image("StaminaFront", stamina.transform);
			// Both the blue and the red sprite sets are given for the back, gauge and front.
			stamina.GaugeBlue = Sprite("gauge_blue");
			stamina.GaugeRed = Sprite("gauge_red");
			stamina.BackBlue = Sprite("gauge_back_blue");
			stamina.BackRed = Sprite("gauge_back_red");
			stamina.FrontBlue = Sprite("gauge_front_blue");
			stamina.FrontRed = Sprite("gauge_front_red");

			// Each callback casts index i straight to that manager's NumType, so NumType value i
			// must mean the same digit or comma.
			Numbers<ScoreManager>("Score", new Vector3(600f, 320f, 0f), (i, p) => new ScoreManager.NumData { Type = (ScoreManager.NumType)i, Prefab = p });
			Numbers<DistanceManager>("Distance", new Vector3(600f, 260f, 0f), (i, p) => new DistanceManager.NumData { Type = (DistanceManager.NumType)i, Prefab = p });
			Numbers<CoinCountManager>("CoinCount", new Vector3(-600f, 260f, 0f), (i, p) => new CoinCountManager.NumData { Type = (CoinCountManager.NumType)i, Prefab = p });

			var icons = Obj<PlaySceneBagItemManager>("PlaySceneBagItemManager");
			icons.StartDash = Image("StartDashIcon", icons.transform, "icon_startdash").gameObject;
			icons.Revive = Image("ReviveIcon", icons.transform, "icon_revive").gameObject;
			icons.ScoreUp = Image("ScoreUpIcon", icons.transform, "icon_scoreup").gameObject;

			var option = Obj("StartOptionManager");
			// Only a 0.25 second close state is set for the start option animator.
			Anim<PopUpStateContoller>(option, "close", 0.25f);
			var start = option.AddComponent<StartOptionManager>();
			start.Panel = Obj("StartOptionPanel", option.transform);
			Button<StartDashButton>("StartDashButton", start.Panel.transform);
			start.StartDashCnt = Text("StartDashCount", start.Panel.transform);
			Button<ReviveButton>("ReviveButton", start.Panel.transform);
			start.ReviveCnt = Text("ReviveCount", start.Panel.transform);
			Button<ScoreUpButton>("ScoreUpButton", start.Panel.transform);
			start.ScoreUpCnt = Text("ScoreUpCount", start.Panel.transform);
		}

		// 演出: アニメーターの長さで終わりを知らせる
		static GameObject Production<T>(string name, string state, float length, string sprite) where T : StateMachineBehaviour
		{
			// The root gets an Animator running T with one state of the given length, plus an
			// inactive image child. That child is at index 0, which the Revive setup relies on.
			GameObject go = Obj(name);
			Anim<T>(go, state, length);
			Obj(name + "Image", go.transform, false).AddComponent<SpriteRenderer>().sprite = Sprite(sprite);
			return go;
		}

		static void Productions()
		{
			// ReadyGo lasts 1.5 seconds and gets an animation event at 0.8 seconds that calls
			// OnSoundFrame.
			Production<ReadyGoStateController>("ReadyGo", "ReadyGo", 1.5f, "ready_go").AddComponent<ReadyGo>().GetComponent<Animator>().AddEvent("ReadyGo", 0.8f, "OnSoundFrame");
			Production<CountDownStateController>("CountDown", "countdown", 3f, "countdown").AddComponent<CountDownManager>();
			Production<DamageEffectStateController>("DamageEffect", "effect_damagescreen", 0.3f, "damage_screen").AddComponent<DamageEffectManager>();
			Production<GameOverStateController>("GameOver", "gameover", 2f, "game_over").AddComponent<GameOver>();
			Production<SpdUpStateController>("SpdUpEffect", "spdup", 1f, "speed_up").AddComponent<SpdUpEffectManager>();
			GameObject revive = Production<ReviveStateController>("Revive", "revive", 1f, "revive");
			// GetChild(0) returns the image child created by Production.
			revive.AddComponent<Revive>().effects = new[] { revive.transform.GetChild(0).gameObject };

			var spd = Obj<SpdEffectManager>("SpdEffectManager");
			spd.Container = Obj("SpdEffectContainer", spd.transform, false);
			spd.Effects = new Transform[3];
			for (int i = 0; i < 3; i++) {
				spd.Effects[i] = Obj("SpeedLine", spd.Container.transform).transform;
				// The three lines sit at x = 0, 6 and 12 and at y = -1, 0 and 1.
				spd.Effects[i].localPosition = new Vector3(i * 6f, i - 1f, 0f);
				spd.Effects[i].gameObject.AddComponent<SpriteRenderer>().sprite = Sprite("speed_line");
			}
			var fire = Obj<Fire>("Fire");
			fire.back = Obj("FireBack", fire.transform);
			fire.back.AddComponent<SpriteRenderer>().sprite = Sprite("fire_back");
			fire.front = Obj("FireFront", fire.transform);
			fire.front.AddComponent<SpriteRenderer>().sprite = Sprite("fire_front");
		}

		static void Pause()
		{
			// The pause popup uses PausePopUpStateContoller, while the other popups use
			// InquiryStateContoller or PopUpStateContoller.
			Button<PauseButton>("PauseButton", null);
			GameObject mask, panel;
			var pause = Popup<PausePopUpStateContoller>(Obj("PauseManager"), out mask, out panel).AddComponent<PauseManager>();
			pause.Mask = mask;
			pause.Panel = panel;
			Text("PauseText", panel.transform, "ポーズ");
			Button<PauseResumeButton>("PauseResumeButton", panel.transform);
			Button<PauseRetireButton>("PauseRetireButton", panel.transform);
			Button<PauseSoundButton>("PauseSoundButton", panel.transform);

			var soundObj = Obj("PauseSoundManager");
			// This panel gets the same behaviour with 0.25 second open and close states, but its
			// Panel is made by hand and it has no Mask.
			Anim<PausePopUpStateContoller>(soundObj, "open", 0.25f).SetLength("close", 0.25f);
			var sound = soundObj.AddComponent<PauseSoundManager>();
			sound.Panel = Obj("PauseSoundPanel", soundObj.transform);
			sound.SESpriteOn = Sprite("se_on");
			sound.SESpriteOff = Sprite("se_off");
			sound.BGMSpriteOn = Sprite("bgm_on");
			sound.BGMSpriteOff = Sprite("bgm_off");
			// SEButton and BGMButton hold the UI Buttons, and an Image is added to each of the
			// same objects.
			sound.SEButton = Button<PauseSEButton>("PauseSEButton", sound.Panel.transform).GetComponent<Button>();
			sound.SEButtonImage = sound.SEButton.gameObject.AddComponent<Image>();
			sound.BGMButton = Button<PauseBGMButton>("PauseBGMButton", sound.Panel.transform).GetComponent<Button>();
			sound.BGMButtonImage = sound.BGMButton.gameObject.AddComponent<Image>();
			Button<PauseSoundBackButton>("PauseSoundBackButton", sound.Panel.transform);
		}
	}
}
