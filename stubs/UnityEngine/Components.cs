// Stand-in for the Unity engine: animator, audio, camera, renderers, particles and 2D physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state) { this.state = state; }

		/// <summary>
		/// Matches only the exact stored name, while Unity also accepts the layer-qualified path
		/// such as Base Layer.Name.
		/// </summary>
		public bool IsName(string name) { return state == name; }
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

		internal StateMachineBehaviour Clone() { return (StateMachineBehaviour)MemberwiseClone(); }
	}

	// ステートの長さと途中のイベントはシーンの組み立て側が決める。長さ0のステートは終わらない
	public class Animator : Behaviour
	{
		public string defaultState = "idle";
		[NonSerialized] List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
		[NonSerialized] Dictionary<string, float> lengths = new Dictionary<string, float>();
		[NonSerialized] List<KeyValuePair<string, KeyValuePair<float, string>>> events = new List<KeyValuePair<string, KeyValuePair<float, string>>>();
		[NonSerialized] string state;
		[NonSerialized] string pending;
		[NonSerialized] int pendingLayer;
		[NonSerialized] float stateTime;
		[NonSerialized] bool ended;

		public string CurrentState { get { return state; } }

		// 再生中(終わっていない)のステート
		internal bool Playing { get { return state != null && state != defaultState && !ended; } }

		public void AddBehaviour(StateMachineBehaviour behaviour) { behaviours.Add(behaviour); }

		public void SetLength(string stateName, float seconds) { lengths[stateName] = seconds; }

		public void AddEvent(string stateName, float time, string method)
		{
			events.Add(new KeyValuePair<string, KeyValuePair<float, string>>(stateName, new KeyValuePair<float, string>(time, method)));
		}

		public T GetBehaviour<T>() where T : StateMachineBehaviour
		{
			foreach (StateMachineBehaviour b in behaviours) {
				if (b is T t) return t;
			}
			return null;
		}

		public void Play(string stateName, int layer = -1)
		{
			pending = stateName;
			// A layer of -1 becomes layer 0 here, while Unity searches every layer for the first
			// state with that name.
			pendingLayer = layer < 0 ? 0 : layer;
		}

		/// <summary>
		/// Here it only zeroes the state time and marks the state ended, so Playing turns false
		/// until the next Play is applied. Unity's Rebind reinitialises the animator's bindings and
		/// state.
		/// </summary>
		public void Rebind()
		{
			stateTime = 0f;
			ended = true;
		}

		public void Stop()
		{
			pending = null;
			ended = true;
		}

		internal void Tick(float dt)
		{
			if (state == null) {
				state = defaultState;
				Enter(0);
			}
			if (pending != null) {
				foreach (StateMachineBehaviour b in behaviours.ToArray()) Call(() => b.OnStateExit(this, new AnimatorStateInfo(state), pendingLayer), "OnStateExit");
				state = pending;
				pending = null;
				stateTime = 0f;
				ended = false;
				Enter(pendingLayer);
			}
			float length;
			if (ended || !lengths.TryGetValue(state, out length) || length <= 0f) return;
			float before = stateTime;
			stateTime += dt;
			foreach (var e in events.ToArray()) {
				if (e.Key == state && e.Value.Key > before && e.Value.Key <= stateTime) gameObject.SendMessage(e.Value.Value);
			}
			if (stateTime >= length) {
				ended = true;
				gameObject.SendMessage("OnAnimationEnd");
			}
		}

		void Enter(int layer)
		{
			foreach (StateMachineBehaviour b in behaviours.ToArray()) Call(() => b.OnStateEnter(this, new AnimatorStateInfo(state), layer), "OnStateEnter");
		}

		static void Call(Action a, string where)
		{
			try {
				a();
			} catch (Exception e) {
				Engine.LogException(e, where);
			}
		}

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			var a = (Animator)source;
			foreach (StateMachineBehaviour b in a.behaviours) behaviours.Add(b.Clone());
			lengths = new Dictionary<string, float>(a.lengths);
			events = new List<KeyValuePair<string, KeyValuePair<float, string>>>(a.events);
		}
	}

	// 音は鳴らさず、再生中のクリップと時間だけを持つ
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float time;
		[NonSerialized] bool playing;
		[NonSerialized] bool started;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = clip != null;
			started = playing;
			time = 0f;
		}

		public void Stop() { playing = false; }

		internal void Tick(float dt)
		{
			if (started) {
				started = false;
				Engine.Write("♪ " + (loop ? "BGM " : "") + clip.name + (volume <= 0f ? " (muted)" : ""));
			}
			if (!playing) return;
			time += dt;
			if (time < clip.length) return;
			if (loop) time -= clip.length;
			else playing = false;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Components<Camera>()) {
					if (c.enabled && c.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, p.z + v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float duration = 1f;
		public float time;

		public void Play() { time = 0f; }

		public void Clear() { time = 0f; }

		public void Simulate(float t, bool withChildren, bool restart)
		{
			time = restart ? t : time + t;
		}
	}

	#region 2D物理
	public class Collider2D : Behaviour
	{
		internal virtual Rect WorldRect() { return new Rect(transform.position.x, transform.position.y, 0, 0); }
	}

	// ワールド座標の矩形として扱う
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset;

		internal override Rect WorldRect()
		{
			Vector3 s = transform.lossyScale;
			float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
			Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0);
			return new Rect(c.x - w / 2, c.y - h / 2, w, h);
		}
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float gravityScale = 1f;
		public Vector2 velocity;
		public float angularVelocity;

		/// <summary>
		/// Adds the force straight to velocity, ignoring mass and time step. In Unity, the default
		/// Force mode accelerates by force divided by mass.
		/// </summary>
		public void AddForce(Vector2 force) { velocity += force; }
	}

	public static class Physics2D
	{
		public static readonly Vector2 gravity = new Vector2(0f, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static Rigidbody2D BodyOf(Collider2D c)
		{
			for (Transform t = c.transform; t != null; t = t.parent) {
				var rb = t.GetComponent<Rigidbody2D>();
				if (rb != null) return rb;
			}
			return null;
		}

		/// <summary>
		/// Moves bodies with no collision response, then sends only OnTriggerEnter2D for newly
		/// overlapping unrotated rectangles. Unity also sends exit, stay and collision messages,
		/// and checks isTrigger.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody2D rb in Engine.Components<Rigidbody2D>()) {
				if (rb.isKinematic || dt <= 0f) continue;
				rb.velocity += gravity * (rb.gravityScale * dt);
				rb.transform.position += (Vector3)(rb.velocity * dt);
				rb.transform.rotation = rb.transform.rotation * Quaternion.Euler(0f, 0f, rb.angularVelocity * dt);
			}
			var colliders = new List<Collider2D>();
			var bodies = new List<Rigidbody2D>();
			var rects = new List<Rect>();
			foreach (Collider2D c in Engine.Components<Collider2D>()) {
				if (!c.enabled) continue;
				colliders.Add(c);
				bodies.Add(BodyOf(c));
				rects.Add(c.WorldRect());
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				if (bodies[i] == null) continue;
				for (int j = 0; j < colliders.Count; j++) {
					if (i == j || bodies[j] != null && j < i || ReferenceEquals(bodies[i], bodies[j])) continue;
					if (!rects[i].Overlaps(rects[j])) continue;
					var pair = i < j ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					pair.Item1.gameObject.SendMessage("OnTriggerEnter2D", pair.Item2);
					pair.Item2.gameObject.SendMessage("OnTriggerEnter2D", pair.Item1);
				}
			}
			touching = now;
		}
	}
	#endregion
}
