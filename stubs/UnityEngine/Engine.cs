// Stand-in for the Unity engine: the frame loop, scene loading, messages, coroutines and cloning.
// The start (Game/) registers a builder per scene and drives the frames; nothing here is the game's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		internal const int KEPT = 0;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int sceneId = 1;
		static bool building;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static string pendingScene;
		internal static AsyncOperation pendingAsync;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool endOfFrame;

		public static string SceneName { get; private set; } = string.Empty;
		public static int Frame { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static readonly List<string> Lines = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool Echo = true;
		public static event Action OnReset;

		// 表示と記録
		public static void Write(string line)
		{
			Lines.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		#region シーン
		public static void RegisterScene(string name, Action build)
		{
			builders[name] = build;
			if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
		}

		// 最初のシーンをすぐにロードする
		public static void Start(string scene) { LoadNow(scene); }

		internal static void QueueLoad(string name) { pendingScene = name; }

		internal static void LoadNow(string name)
		{
			Action build;
			if (!builders.TryGetValue(name, out build)) {
				Write("Error: Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && go.scene != KEPT) DestroyNow(go);
			}
			objects.RemoveAll(o => o.destroyed);
			sceneId++;
			SceneName = name;
			Time.timeSinceLevelLoad = 0f;
			building = true;
			try {
				build();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.scene == sceneId && go.transform.parent == null && go.activeInHierarchy) Activate(go);
			}
			// OnLevelWasLoaded receives the scene's position in RegisterScene order here, whereas
			// Unity passes the scene's build-settings index.
			SendAll("OnLevelWasLoaded", sceneOrder.IndexOf(name));
		}

		// プレハブ: シーンに置かれない雛形
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.template = true;
			return go;
		}
		#endregion

		#region フレーム
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60f);
			for (int i = 0; i < frames && !QuitRequested; i++) Step();
		}

		public static void Step()
		{
			Frame++;
			Time.Advance();
			foreach (MonoBehaviour mb in Behaviours()) {
				if (!mb.started && Alive(mb)) {
					mb.started = true;
					Send(mb, "Start");
				}
			}
			Physics2D.Step(Time.deltaTime);
			Broadcast("Update");
			RunCoroutines();
			foreach (Animator a in Components<Animator>()) {
				if (a.enabled && !IsPending(a.gameObject)) a.Tick(Time.unscaledDeltaTime);
			}
			Broadcast("LateUpdate");
			Broadcast("OnGUI");
			foreach (AudioSource s in Components<AudioSource>()) s.Tick(Time.unscaledDeltaTime);
			endOfFrame = true;
			RunCoroutines();
			endOfFrame = false;
			ProcessDestroys();
			Input.EndFrame();
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				LoadNow(name);
			} else if (pendingAsync != null && pendingAsync.allowSceneActivation) {
				AsyncOperation op = pendingAsync;
				pendingAsync = null;
				LoadNow(op.sceneName);
				op.progress = 1f;
				op.isDone = true;
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.started) Send(mb, message);
			}
		}

		/// <summary>
		/// These messages skip disabled behaviours (Send lets only Awake through), whereas Unity's
		/// SendMessage also reaches disabled scripts on active objects.
		/// </summary>
		public static void SendAll(string message, object value)
		{
			foreach (MonoBehaviour mb in Behaviours()) Send(mb, message, value, true);
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is MonoBehaviour mb && mb.awoken) list.Add(mb);
				}
			}
			return list;
		}

		internal static List<T> Components<T>() where T : Component
		{
			var list = new List<T>();
			foreach (GameObject go in objects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is T t) list.Add(t);
				}
			}
			return list;
		}

		static bool Alive(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !IsPending(b.gameObject) && !b.pendingDestroy;
		}

		static bool IsPending(GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parent) {
				if (t.gameObject.pendingDestroy) return true;
			}
			return false;
		}
		#endregion

		#region メッセージ
		static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length <= 1) {
						found = m;
						break;
					}
				}
				if (found != null) break;
			}
			methods[(type, name)] = found;
			return found;
		}

		public static void Send(Component c, string name, object value = null, bool hasValue = false)
		{
			if (c.destroyed || c.pendingDestroy || IsPending(c.gameObject)) return;
			if (c is Behaviour b && !b.enabled && name != "Awake") return;
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return;
			object[] args = m.GetParameters().Length == 1 ? new[] { hasValue ? value : null } : null;
			try {
				object result = m.Invoke(c, args);
				if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			} catch (TargetInvocationException e) {
				LogException(e.InnerException, c.GetType().Name + "." + name);
			} catch (ArgumentException e) {
				LogException(e, c.GetType().Name + "." + name);
			}
		}

		internal static void LogException(Exception e, string where)
		{
			Write("Error: " + e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (building) return;
			if (!was && go.activeInHierarchy) Activate(go);
		}

		internal static void Wake(Component c)
		{
			if (building || !(c is MonoBehaviour mb)) return;
			if (!mb.awoken) {
				mb.awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
		}

		static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				if (go.activeInHierarchy) Wake(c);
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
			}
		}
		#endregion

		#region コルーチン
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine(owner, routine);
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			co.Clear();
			while (true) {
				IEnumerator top = co.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					LogException(e, co.owner.GetType().Name + " coroutine");
					co.done = true;
					return;
				}
				if (!more) {
					co.stack.Pop();
					if (co.stack.Count == 0) {
						co.done = true;
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is WaitForSeconds w) {
					co.until = Time.time + w.seconds;
				} else if (y is WaitForEndOfFrame) {
					co.endFrame = endOfFrame ? Frame + 1 : Frame;
				} else if (y is IEnumerator nested) {
					co.stack.Push(nested);
					continue;
				} else if (y is Coroutine other) {
					co.waitFor = other;
				} else {
					co.nextFrame = Frame + 1;
				}
				return;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.done) continue;
				MonoBehaviour owner = co.owner;
				if (owner.destroyed || !owner.gameObject.activeInHierarchy) {
					co.done = true;
					continue;
				}
				if (IsPending(owner.gameObject)) continue;
				bool ready = endOfFrame
					? co.endFrame >= 0 && Frame >= co.endFrame
					: co.nextFrame >= 0 && Frame >= co.nextFrame
						|| co.until >= 0 && Time.time >= co.until
						|| co.waitFor != null && co.waitFor.done;
				if (ready) Resume(co);
			}
			coroutines.RemoveAll(c => c.done);
		}
		#endregion

		#region 生成と破棄
		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (t <= 0f) obj.pendingDestroy = true;
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void ProcessDestroys()
		{
			foreach (var d in destroys.ToArray()) {
				if (d.Value <= Time.time) {
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
			objects.RemoveAll(o => o.destroyed);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			} else if (obj is Component c) {
				if (c is Transform) {
					DestroyNow(c.gameObject);
					return;
				}
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		internal static Object Find(Type type)
		{
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (!c.destroyed && type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}

		internal static GameObject FindByPath(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy || go.name != parts[0]) continue;
				if (parts.Length == 1) return go;
				if (go.transform.parent != null) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			bool wasBuilding = building;
			building = true;
			GameObject clone = CloneTree(source, map, pairs);
			clone.name = source.name + "(Clone)";
			Func<object, object> remap = o => o != null && map.TryGetValue(o, out object m) ? m : o;
			foreach (var p in pairs) {
				CopyFields(p.Key, p.Value, map);
				p.Value.CopyFrom(p.Key, remap);
			}
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			building = wasBuilding;
			if (clone.activeInHierarchy) Activate(clone);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(source.name);
			go.tag = source.tag;
			go.active = source.active;
			map[source] = go;
			foreach (Component c in source.components) {
				Component copy = c is Transform ? go.transform : (Component)Activator.CreateInstance(c.GetType());
				if (!(c is Transform)) go.Attach(copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in source.transform.children) {
				CloneTree(child.gameObject, map, pairs).transform.SetParent(go.transform, false);
			}
			return go;
		}

		// Unityがシリアライズするフィールドだけを写す
		static void CopyFields(object source, object target, Dictionary<object, object> map)
		{
			for (Type t = source.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					bool ok;
					object v = CopyValue(f.GetValue(source), map, out ok);
					if (ok) f.SetValue(target, v);
				}
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map, out bool ok)
		{
			ok = true;
			if (v == null) return null;
			if (v is Object) return map.TryGetValue(v, out object mapped) ? mapped : v;
			Type type = v.GetType();
			if (type.IsPrimitive || type.IsEnum || v is string) return v;
			if (v is Array array) {
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, out ok), i);
				ok = true;
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)v) list.Add(CopyValue(item, map, out ok));
				ok = true;
				return list;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !type.FullName.StartsWith("System.")) {
				if (type.IsValueType) return v;
				object copy = Activator.CreateInstance(type, true);
				CopyFields(v, copy, map);
				return copy;
			}
			ok = false;
			return null;
		}
		#endregion

		#region 入力(起動側のコマンド)
		// 同じ名前が並ぶとき(リストの項目)は index 番目(1から)
		public static bool Click(string name, int index = 1)
		{
			foreach (Button button in Components<Button>()) {
				if (button.name != name || button.destroyed || --index > 0) continue;
				PointerDown(button.gameObject);
				button.onClick.Invoke();
				Step();
				return true;
			}
			Write("No active button named " + name);
			return false;
		}

		static void PointerDown(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				if (c is EventSystems.IPointerDownHandler h) {
					try {
						h.OnPointerDown(new EventSystems.PointerEventData(null));
					} catch (Exception e) {
						LogException(e, c.GetType().Name + ".OnPointerDown");
					}
				}
			}
		}

		// 画面のタップ: 押した1フレーム、離した1フレーム
		public static void Tap(float x, float y)
		{
			var pos = new Vector2(x, y);
			Button hit = null;
			foreach (Button button in Components<Button>()) {
				if (button.tapArea.HasValue && button.tapArea.Value.Contains(pos)) hit = button;
			}
			Input.Press(pos);
			if (hit != null) PointerDown(hit.gameObject);
			Step();
			Input.Release(pos);
			if (hit != null && hit.gameObject.activeInHierarchy) hit.onClick.Invoke();
			Step();
		}

		public static void KeyUp(KeyCode key)
		{
			Input.keysUp.Add(key);
			Step();
		}
		#endregion

		// 画面の内容: 表示中のテキスト、画像、ボタン、BGM。画面の外(待機位置)のものは出さない。
		// 1文字の名前の画像(数字)は親ごとに左から並べて1行にする
		public static string Show()
		{
			var lines = new List<string> { "== " + SceneName + " ==" };
			Camera cam = Camera.main;
			Vector3 min = cam == null ? Vector3.zero : cam.ViewportToWorldPoint(Vector3.zero), max = cam == null ? Vector3.zero : cam.ViewportToWorldPoint(Vector3.one);
			// 数字の親 → その行の位置と、数字(x座標と文字)
			var digits = new Dictionary<Transform, KeyValuePair<int, List<KeyValuePair<float, string>>>>();
			foreach (GameObject go in objects.ToArray()) {
				Vector3 p = go.transform.position;
				if (!go.activeInHierarchy || Math.Abs(p.x) > 5000f || Math.Abs(p.y) > 5000f) continue;
				foreach (Component c in go.components) {
					if (c is Text text && text.enabled) lines.Add("text " + go.name + ": " + text.text.Replace("\n", "\\n"));
					else if (c is Image image && image.enabled && image.sprite != null && image.sprite.name.Length == 1 && go.transform.parent != null) {
						KeyValuePair<int, List<KeyValuePair<float, string>>> group;
						if (!digits.TryGetValue(go.transform.parent, out group)) {
							digits[go.transform.parent] = group = new KeyValuePair<int, List<KeyValuePair<float, string>>>(lines.Count, new List<KeyValuePair<float, string>>());
							lines.Add(null);
						}
						group.Value.Add(new KeyValuePair<float, string>(p.x, image.sprite.name));
					}
					else if (c is Image image2 && image2.enabled) lines.Add("image " + go.name + ": " + (image2.sprite == null ? "(none)" : image2.sprite.name) + (go.transform.localScale.x != 1f ? " (scale " + go.transform.localScale.x.ToString("0.00") + ")" : ""));
					else if (c is SpriteRenderer sr && (cam == null || p.x >= min.x - 1f && p.x <= max.x + 1f && p.y >= min.y - 1f && p.y <= max.y + 1f)) lines.Add("sprite " + go.name + ": " + (sr.sprite == null ? "(none)" : sr.sprite.name) + " at " + ((Vector2)p) + (sr.color.a < 1f ? " alpha " + sr.color.a.ToString("0.00") : ""));
					else if (c is Button) lines.Add("button " + go.name);
					else if (c is Animator a && a.Playing) lines.Add("anim " + go.name + ": " + a.CurrentState);
				}
			}
			foreach (var kv in digits) {
				List<KeyValuePair<float, string>> list = kv.Value.Value;
				list.Sort((x, y) => x.Key.CompareTo(y.Key));
				var chars = new StringBuilder();
				float last = float.NaN;
				foreach (var d in list) {
					if (!(Math.Abs(d.Key - last) < 1f)) chars.Append(d.Value);
					last = d.Key;
				}
				lines[kv.Value.Key] = "image " + kv.Key.name + ": " + chars;
			}
			string bgm = "none";
			foreach (AudioSource s in Components<AudioSource>()) {
				if (s.loop && s.isPlaying && s.clip != null) bgm = s.clip.name + " (volume " + s.volume.ToString("0.00") + ")";
			}
			lines.Add("bgm: " + bgm);
			return string.Join(Environment.NewLine, lines);
		}

		// テスト用: 起動し直す前の状態に戻す
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			builders.Clear();
			sceneOrder.Clear();
			pendingScene = null;
			pendingAsync = null;
			sceneId = 1;
			SceneName = string.Empty;
			Frame = 0;
			QuitRequested = false;
			Lines.Clear();
			OpenedUrls.Clear();
			Time.Reset();
			Input.EndFrame();
			Social.Active = null;
			Resources.cache.Clear();
			if (OnReset != null) OnReset();
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int nextFrame;
		internal int endFrame;
		internal float until;
		internal Coroutine waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Clear()
		{
			nextFrame = endFrame = -1;
			until = -1f;
			waitFor = null;
		}
	}
}
