/*
 * Static helpers that build scene objects in code. Each one creates a named GameObject, optionally
 * parents it, and then adds and fills the component a scene needs: UI text, images, buttons with
 * persistent click listeners, animators with state lengths, audio clips or a camera. Sprites are
 * cached by name, so repeated requests share one instance. The scene builders in Scenes call these
 * in sequence and parent later objects under transforms returned by earlier calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game
{
	// シーンの組み立て: インスペクターで置いていたオブジェクトと値を作る
	public static class Kit
	{
		/// <summary>
		/// Keyed by sprite name and held for the whole process; nothing here removes entries, so
		/// one name maps to one Sprite across every scene build.
		/// </summary>
		static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

		public static GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			var go = new GameObject(name);
			// Passing false keeps the new object's local position, rotation and scale instead of
			// preserving its world placement under the new parent.
			if (parent != null) go.transform.SetParent(parent, false);
			go.SetActive(active);
			return go;
		}

		public static T Obj<T>(string name, Transform parent = null) where T : Component
		{
			return Obj(name, parent).AddComponent<T>();
		}

		// 画像は名前だけの空の代役
		public static Sprite Sprite(string name)
		{
			Sprite s;
			// The first request for a name creates and stores a Sprite; later calls with that name
			// return the same object.
			if (!sprites.TryGetValue(name, out s)) sprites[name] = s = new Sprite(name);
			return s;
		}

		public static Text Text(string name, Transform parent, string text = "")
		{
			var t = Obj<Text>(name, parent);
			t.text = text;
			return t;
		}

		public static Image Image(string name, Transform parent, string sprite = null)
		{
			var i = Obj<Image>(name, parent);
			if (sprite != null) i.sprite = Sprite(sprite);
			return i;
		}

		// インスペクターでonClickに割り当てたメソッド
		public static Button Button(string name, Transform parent, UnityAction onClick)
		{
			var b = Obj<Button>(name, parent);
			b.onClick.AddPersistentListener(onClick);
			return b;
		}

		// ButtonBaseのボタン: OnClickをonClickに割り当てる
		public static T Button<T>(string name, Transform parent) where T : ButtonBase
		{
			var go = Obj(name, parent);
			var t = go.AddComponent<T>();
			// The Button is on the same object as T and calls T's OnClick, which is how every
			// ButtonBase subclass gets its click.
			go.AddComponent<Button>().onClick.AddPersistentListener(t.OnClick);
			return t;
		}

		// 開閉するポップアップ: AnimatorとMask、Panel
		public static GameObject Popup<T>(GameObject manager, out GameObject mask, out GameObject panel) where T : StateMachineBehaviour
		{
			Animator anim = manager.AddComponent<Animator>();
			// A single instance of T is added to the Animator, and both open and close states get
			// 0.25 seconds.
			anim.AddBehaviour(ScriptableObject.CreateInstance<T>());
			anim.SetLength("open", 0.25f);
			anim.SetLength("close", 0.25f);
			// Mask is created before Panel under the manager. The manager itself is returned so
			// callers can chain AddComponent onto it.
			mask = Obj("Mask", manager.transform);
			panel = Obj("Panel", manager.transform);
			return manager;
		}

		public static Animator Anim<T>(GameObject go, string state, float length) where T : StateMachineBehaviour
		{
			Animator anim = go.AddComponent<Animator>();
			anim.AddBehaviour(ScriptableObject.CreateInstance<T>());
			anim.SetLength(state, length);
			return anim;
		}

		public static AudioClip Clip(string name, float length) { return new AudioClip(name, length); }

		public static GameObject Camera(string name = "Main Camera")
		{
			GameObject go = Obj(name);
			go.tag = "MainCamera";
			// A z of -10 puts the camera in front of objects placed at z 0.
			go.transform.position = new Vector3(0f, 0f, -10f);
			go.AddComponent<Camera>();
			return go;
		}

		/// <summary>
		/// Returns every declared value of the enum, sorted by value; builders use it to make one
		/// entry per value.
		/// </summary>
		public static T[] Values<T>() where T : struct, Enum { return (T[])Enum.GetValues(typeof(T)); }
	}
}
