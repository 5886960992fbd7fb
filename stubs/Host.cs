// Stand-in for the engine's own part, what the Unity player and a scene would do: the scene list,
// the call that runs one frame, the message calls, and the lines that the stand-ins write in
// place of network, sound and screens. Scenes are not written: build makes a scene's objects.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 0.02f;
		public static List<string> scenes = new List<string> ();
		public static Action<string> build;
		public static List<string> lines = new List<string> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static Stopwatch clock = Stopwatch.StartNew ();

		/// <summary>
		/// Start for the components not started yet, FixedUpdate (not while timeScale is 0),
		/// Update, then one step of each coroutine.
		/// </summary>
		public static void Frame ()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.fixedTime += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			if (Time.timeScale != 0) {
				foreach (MonoBehaviour behaviour in Behaviours ()) {
					Call (behaviour, "FixedUpdate");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Call (behaviour, "Update");
			}
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				coroutine.Step ();
			}
			coroutines.RemoveAll (c => c.done);
		}

		/// <summary>
		/// Takes a prefab out of the scene: it is neither found, run nor unloaded, only copied.
		/// </summary>
		public static GameObject Asset (GameObject prefab)
		{
			objects.Remove (prefab);
			foreach (Transform child in prefab.transform) {
				Asset (child.gameObject);
			}
			return prefab;
		}

		/// <summary>
		/// Starts the engine anew: no objects, saved values, touches or lines, timeScale 1.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject o in objects.ToArray ()) {
				Object.Destroy (o);
			}
			coroutines.Clear ();
			lines.Clear ();
			PlayerPrefs.values.Clear ();
			Input.touches.Clear ();
			Time.timeScale = 1f;
		}

		public static void Log (string line)
		{
			lines.Add (line);
			Console.WriteLine (line);
		}

		internal static object Call (Component component, string methodName, object argument = null)
		{
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || !component) {
				return null;
			}
			object[] arguments = method.GetParameters ().Length == 0 ? null : new [] { argument };
			return method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		private static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return objects.ToArray ().SelectMany (o => o.components.ToArray ()).OfType<MonoBehaviour> ().Where (b => b.awake && !b.destroyed);
		}
	}
}
