// Stand-in for the Unity engine (UnityEngine), which can't be had here. It holds only the
// members that the scripts in src/ call, plus what a host needs to drive them: a GameObject
// that holds components and calls their Awake, Start and Update by name, a held button, the
// frame time, and what the scripts set, kept where a host can read it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component> ();

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every component that has one.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (Component component in components) {
				component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioSource : Component {
		/// <summary>
		/// Every clip played so far, in order.
		/// </summary>
		public readonly List<AudioClip> playedClips = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) {
			playedClips.Add (clip);
		}
	}

	public static class Screen {
		public static int width;
		public static int height;

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Input {
		/// <summary>
		/// The buttons the host holds down this frame.
		/// </summary>
		public static readonly HashSet<string> heldButtons = new HashSet<string> ();

		public static bool GetButton (string buttonName) {
			return heldButtons.Contains (buttonName);
		}
	}

	public static class Time {
		/// <summary>
		/// Seconds the last frame took, set by the host.
		/// </summary>
		public static float deltaTime;
	}

	public static class Mathf {
		public static int FloorToInt (float f) {
			return (int)System.Math.Floor (f);
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random ();

		/// <summary>
		/// A float in [0, 1), so an index drawn from it stays inside its array.
		/// </summary>
		public static float value {
			get { return generator.NextSingle (); }
		}
	}
}
