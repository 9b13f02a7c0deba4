// Stand-in for the Unity engine: the Android bridge (no device here: each call is printed and answers
// default(T)), Social, scene management, uGUI, events and the event system.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (!(this is AndroidJavaClass)) Print("new", args);
		}

		protected void Print(string method, object[] args)
		{
			var parts = new List<string>();
			foreach (object a in args ?? new object[] { null }) parts.Add(a == null ? "null" : a is string ? "\"" + a + "\"" : a.ToString());
			Engine.Write("Android: " + className + "." + method + "(" + string.Join(", ", parts) + ")");
		}

		public void Call(string method, params object[] args) { Print(method, args); }

		public T Call<T>(string method, params object[] args)
		{
			Print(method, args);
			return default(T);
		}

		public void CallStatic(string method, params object[] args) { Print(method, args); }

		public T CallStatic<T>(string method, params object[] args)
		{
			Print(method, args);
			return default(T);
		}

		/// <summary>
		/// Field reads print nothing and return default(T) in this stub, unlike Unity, which reads
		/// the Java field.
		/// </summary>
		public T Get<T>(string field) { return default(T); }

		public T GetStatic<T>(string field) { return default(T); }

		/// <summary>
		/// Empty in this stub, unlike Unity, where Dispose releases the Java object reference.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }

		public static int PushLocalFrame(int capacity) { return 0; }

		public static IntPtr PopLocalFrame(IntPtr ptr) { return IntPtr.Zero; }
	}

	public static class Social
	{
		/// <summary>
		/// Null until a platform is assigned, so the members below throw NullReferenceException
		/// before that, unlike Unity, which supplies a default platform.
		/// </summary>
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }

		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore(long score, string board, Action<bool> callback);

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.QueueLoad(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			Engine.pendingAsync = new AsyncOperation(sceneName);
			return Engine.pendingAsync;
		}

		public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }
	}
}

namespace UnityEngine
{
	// 読み込みは allowSceneActivation までprogress 0.9で止まる
	public class AsyncOperation : YieldInstruction
	{
		internal readonly string sceneName;

		internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }

		public bool allowSceneActivation { get; set; }
		public bool isDone { get; internal set; }
		public float progress { get; internal set; } = 0.9f;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	// 永続リスナー(インスペクターでの割り当て)は複製先のオブジェクトに付け替えられる
	[Serializable]
	public class UnityEvent
	{
		[Serializable]
		public class PersistentCall
		{
			public Object target;
			public string methodName;
		}

		public List<PersistentCall> persistentCalls = new List<PersistentCall>();
		[NonSerialized] List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void AddPersistentListener(UnityAction call)
		{
			persistentCalls.Add(new PersistentCall { target = (Object)call.Target, methodName = call.Method.Name });
		}

		public void Invoke()
		{
			foreach (PersistentCall p in persistentCalls.ToArray()) {
				if (p.target == null) continue;
				MethodInfo m = p.target.GetType().GetMethod(p.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				try {
					m.Invoke(p.target, null);
				} catch (TargetInvocationException e) {
					Engine.LogException(e.InnerException, p.target.GetType().Name + "." + p.methodName);
				}
			}
			foreach (UnityAction a in listeners.ToArray()) {
				try {
					a();
				} catch (Exception e) {
					Engine.LogException(e, "onClick");
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IBeginDragHandler : IEventSystemHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}

	public class EventSystem : Behaviour { }

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;

		// 代役の画像には大きさがないので何もしない
		public void SetNativeSize() { }
	}

	public class RawImage : Behaviour
	{
		public Rect uvRect;
	}

	public class Canvas : Behaviour { }

	/// <summary>
	/// Derives from Component in this stub, unlike Unity, where CanvasGroup is a Behaviour and so
	/// has an enabled flag.
	/// </summary>
	public class CanvasGroup : Component
	{
		public bool interactable = true;
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		public bool horizontal = true;
		public bool vertical = true;
		public float horizontalNormalizedPosition;
		public float verticalNormalizedPosition;
	}

	public class Dropdown : Behaviour
	{
		public int value;
	}

	[Serializable]
	public struct SpriteState
	{
		public Sprite pressedSprite;
	}

	public class Selectable : Behaviour
	{
		public SpriteState spriteState;
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// タップで押される画面上の範囲(ピクセル)。なければ名前でのクリックだけ
		[NonSerialized] public Rect? tapArea;
	}
}
