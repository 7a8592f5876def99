// A plain stand-in for the Unity engine, not the engine: only the members that the scripts in src/ call,
// plus Engine, the host's part (frame loop, messages, level loads). No rendering, physics or assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// A Component passed here fails the cast to GameObject, unlike Unity, where Destroy
		/// removes just that component.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.dead.Add ((GameObject)obj);
		}

		// Puts into the scene a copy of a GameObject with copies of its components.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			// The copy keeps the source's name as it is, unlike Unity, which appends "(Clone)" to
			// it.
			var copy = new GameObject (source.name) { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components) {
				var clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			foreach (var component in copy.components.ToArray ()) Engine.Send (component, "Awake");
			return copy;
		}

		public static void DontDestroyOnLoad (Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		public static Object[] FindObjectsOfType (Type type) {
			return Engine.All ().Where (type.IsInstanceOfType).ToArray ();
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			if (Engine.objects.Contains (this)) Engine.Send (component, "Awake");
			return component;
		}

		/// <summary>
		/// A message that no component handles is dropped silently, unlike Unity, whose SendMessage
		/// logs an error by default when there is no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (var component in components.ToArray ()) Engine.Send (component, methodName, value);
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name);
		}

		/// <summary>
		/// An undefined tag is not checked and gives null like any unmatched one, unlike Unity,
		/// which throws for it.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) {
			Engine.Step (this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		/// <summary>
		/// Always straight up, whatever the rotation, unlike Unity, where up turns with the
		/// transform.
		/// </summary>
		public Vector3 up => new Vector3 (0, 1, 0);

		public void Translate (Vector3 translation) {
			position = position + translation;
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator * (Vector2 v, float d) => new Vector2 (v.x * d, v.y * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator * (Vector3 v, float d) => new Vector3 (v.x * d, v.y * d, v.z * d);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString () => $"({x}, {y}, {z})";
	}

	public struct Quaternion {
		public static Quaternion identity => default;
	}

	public enum KeyCode { Space, UpArrow, DownArrow, LeftArrow, RightArrow, W, A, S, D }

	public static class Input {
		public static bool anyKey => Engine.Keys.Count > 0;
		public static bool GetKey (KeyCode key) => Engine.Keys.Contains (key);
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		// Both ends included.
		public static float Range (float min, float max) => min + (max - min) * random.Next (1000001) / 1000000f;
		// The upper end excluded.
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Application {
		internal static int next = -1;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) => next = index;
		public static void Quit () => Engine.Running = false;
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class RuntimeAnimatorController : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		int end;
		// Clips are blank: a sound ends at the end of the next frame.
		public bool isPlaying => Engine.frames < end;
		public void Play () => end = Engine.frames + 2;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public int sortingOrder;
	}

	/// <summary>
	/// Only stores bools and runs no states, so it calls no StateMachineBehaviour callback such as
	/// OnStateExit, unlike Unity's Animator.
	/// </summary>
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public RuntimeAnimatorController runtimeAnimatorController;
		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out var value) && value;
	}

	public struct AnimatorStateInfo { }

	public abstract class StateMachineBehaviour : Object {
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	/// <summary>
	/// No gravity or collisions: Engine.Frame just moves the transform by velocity, unlike a
	/// dynamic body in Unity, which falls under gravity by default.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour { }

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// The host's part: the one scene, the level builders by build index, the held keys and the frame loop.
	public static class Engine {
		public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action> ();
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode> ();
		public static bool Running = true;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly HashSet<GameObject> dead = new HashSet<GameObject> ();
		static readonly HashSet<Component> started = new HashSet<Component> ();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();
		static float time;
		internal static int frames;

		// An empty world, for the next test.
		public static void Reset () {
			objects.Clear ();
			dead.Clear ();
			started.Clear ();
			routines.Clear ();
			Keys.Clear ();
			Running = true;
			time = 0;
			frames = 0;
			Application.next = -1;
			Application.loadedLevel = 0;
		}

		// A GameObject kept out of the scene, to be instantiated.
		public static GameObject Prefab (string name) {
			var prefab = new GameObject (name);
			objects.Remove (prefab);
			return prefab;
		}

		internal static List<Component> All () => objects.SelectMany (o => o.components).ToList ();

		// Calls a message by name on a MonoBehaviour, private methods included, with or without its argument.
		internal static void Send (Component component, string message, object argument = null) {
			var method = component is MonoBehaviour ? component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			method?.Invoke (component, method.GetParameters ().Length == 0 ? null : new[] { argument });
		}

		// Runs a coroutine to its next yield; a WaitForSeconds resumes it after that much game time.
		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) routines.Add ((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame (float deltaTime) {
			if (!Running) return;
			Time.deltaTime = deltaTime;
			time += deltaTime;
			var behaviours = All ().OfType<MonoBehaviour> ().ToList ();
			foreach (var behaviour in behaviours) if (started.Add (behaviour)) Send (behaviour, "Start");
			foreach (var behaviour in behaviours) Send (behaviour, "Update");
			routines.RemoveAll (r => !objects.Contains (r.owner.gameObject));
			foreach (var r in routines.Where (r => r.wake <= time).ToList ()) {
				routines.Remove (r);
				Step (r.owner, r.routine);
			}
			foreach (var body in All ().OfType<Rigidbody2D> ()) body.transform.position = body.transform.position + (Vector3)body.velocity * deltaTime;
			frames++;
			objects.RemoveAll (dead.Contains);
			dead.Clear ();
			if (Application.next < 0) return;
			objects.RemoveAll (o => !o.kept);
			Application.loadedLevel = Application.next;
			Application.next = -1;
			Levels[Application.loadedLevel] ();
			foreach (var behaviour in All ().OfType<MonoBehaviour> ()) Send (behaviour, "OnLevelWasLoaded", Application.loadedLevel);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}
