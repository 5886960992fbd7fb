// Plain stand-in for the Unity engine (its version 4 API): only the members that src/ calls, each
// doing the least that lets the game's code run. No physics, drawing or sound is simulated.
// Host.cs holds the engine's own part: frames, scenes and the lines that the stand-ins write.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// A destroyed object counts as null, as in the engine.
		/// </summary>
		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals (a, b) : aLive == bLive;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Takes effect at once, while the engine destroys only after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj) {
				obj.destroyed = true;
				obj.Remove ();
			}
		}

		public static void DestroyImmediate (Object obj)
		{
			Destroy (obj);
		}

		/// <summary>
		/// Takes only a GameObject; the engine also accepts a component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad (Object obj)
		{
			((GameObject)obj).kept = true;
		}

		/// <summary>
		/// The rotation is ignored, and only a GameObject can be copied.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy (null);
			copy.transform.position = position;
			copy.Wake ();
			return copy;
		}

		internal virtual void Remove ()
		{
		}

		internal Object Clone ()
		{
			return (Object)MemberwiseClone ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return !destroyed && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// An object made inactive wakes its components when it is set active, as a scene's objects do.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			Wake ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			Wake ();
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A method that no component has is skipped silently; the engine logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray ()) {
				Host.Call (component, methodName, value);
			}
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find (o => o.activeInHierarchy && o.name == name);
		}

		/// <summary>
		/// A tag that is not defined gives null here; the engine throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Host.objects.Find (o => o.activeInHierarchy && o.tag == tag);
		}

		internal void Wake ()
		{
			if (!activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!behaviour.awake) {
					behaviour.awake = true;
					Host.Call (behaviour, "Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.Wake ();
			}
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component component in components) {
				Component clone = (Component)component.Clone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) {
					behaviour.awake = behaviour.started = false;
				}
				copy.components.Add (clone);
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy (copy.transform);
			}
			return copy;
		}

		internal override void Remove ()
		{
			Host.objects.Remove (this);
			transform.destroyed = true;
			foreach (Component component in components.ToArray ()) {
				Destroy (component);
			}
			foreach (Transform child in transform.children.ToArray ()) {
				Destroy (child.gameObject);
			}
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer> (); }
		}

		public Rigidbody2D rigidbody2D {
			get { return GetComponent<Rigidbody2D> (); }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource> (); }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal override void Remove ()
		{
			gameObject.components.Remove (this);
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		internal List<Transform> children = new List<Transform> ();
		private Transform parentTransform;

		/// <summary>
		/// Parent rotation and scale are not applied, unlike the engine.
		/// </summary>
		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				parentTransform?.children.Add (this);
			}
		}

		public Transform FindChild (string name)
		{
			return children.Find (child => child.name == name);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Host.Call (this, methodName));
		}

		public static void print (object message)
		{
			Host.Log (message.ToString ());
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		private Coroutine waiting;

		/// <summary>
		/// One step a frame; a yielded Coroutine is waited for. It ends with its component.
		/// </summary>
		internal void Step ()
		{
			// A coroutine here keeps running while its object is inactive; the engine stops it
			// then.
			if (!owner) {
				done = true;
			} else if (waiting == null || waiting.done) {
				done = !routine.MoveNext ();
				waiting = done ? null : routine.Current as Coroutine;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public bool fixedAngle;
		/// <summary>
		/// Nothing but code changes this: no gravity or collisions act on it.
		/// </summary>
		public Vector2 velocity;
	}

	public class Collision2D
	{
	}

	public class Camera : Component
	{
		public static Camera main {
			get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}
	}

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip, float volumeScale = 1f)
		{
			Host.Log ("Sound " + clip.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float fixedTime;

		public static float realtimeSinceStartup {
			get { return (float)Host.clock.Elapsed.TotalSeconds; }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory, unlike the engine, which saves to disk.
		/// </summary>
		internal static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			return values.GetValueOrDefault (key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes; the engine reports the real screen.
		/// </summary>
		public const int width = 1280;
		public const int height = 720;
	}

	public static class SystemInfo
	{
		public const string deviceUniqueIdentifier = "stand-in device";
	}

	public enum TouchPhase
	{
		Began,
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>
		/// The touches on the screen, set by the host.
		/// </summary>
		public static List<Touch> touches = new List<Touch> ();

		public static int touchCount {
			get { return touches.Count; }
		}

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}
	}

	public class WWW
	{
		/// <summary>
		/// No request is made; the URL is only logged.
		/// </summary>
		public WWW (string url)
		{
			Host.Log ("WWW " + url);
		}

		public static string EscapeURL (string text)
		{
			return System.Net.WebUtility.UrlEncode (text);
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel (string name)
		{
			LoadLevel (Host.scenes.IndexOf (name));
		}

		/// <summary>
		/// Loads before returning, where the engine loads at the next frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			foreach (GameObject o in Host.objects.ToArray ()) {
				if (!o.kept && o.transform.parent is null) {
					Object.Destroy (o);
				}
			}
			loadedLevel = index;
			Host.build?.Invoke (Host.scenes [index]);
		}

		public static bool CanStreamedLevelBeLoaded (string name)
		{
			return Host.scenes.Contains (name);
		}

		public static void OpenURL (string url)
		{
			Host.Log ("OpenURL " + url);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0f, 0f, 0f); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// t is not clamped to 0..1 here, unlike the engine.
		/// </summary>
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// All fields are zero, where the engine's identity has w = 1.
		/// </summary>
		public static Quaternion identity {
			get { return new Quaternion (); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
