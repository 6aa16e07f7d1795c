// Stand-in for the Unity engine: the host's side. The host registers the scenes in build order,
// gives the microphone's input, runs frames and reads what the speaker played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const int SampleRate = 44100;
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static List<GameObject> objects = new List<GameObject>();
		// The microphone's input, or null when there is no device.
		public static float[] micInput;
		public static List<float> speaker = new List<float>();

		internal static int loaded = -1, pending = -1;
		internal static double time;
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Tuple<MonoBehaviour, IEnumerator>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator>>();

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// A template the scene keeps outside itself: never found, started or updated.
		public static GameObject Prefab(GameObject template)
		{
			objects.Remove(template);
			return template;
		}

		public static void Reset()
		{
			DestroyRoots(true);
			loaded = pending = -1;
			time = 0;
			invokes.Clear();
			coroutines.Clear();
			PlayerPrefs.ints.Clear();
			Time.timeScale = 1;
			Input.touchCount = 0;
			micInput = null;
			speaker.Clear();
			Microphone.End(null);
			Microphone.read = 0;
			Rigidbody2D.contacts.Clear();
		}

		public static void Frame()
		{
			time += Time.deltaTime;
			AwakeNew();
			List<MonoBehaviour> behaviours = Active<MonoBehaviour>();
			foreach (MonoBehaviour b in behaviours) {
				if (Runs(b) && !b.started) {
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (Runs(b)) {
					Send(b, "Update");
				}
			}
			foreach (Invocation call in invokes.ToArray()) {
				if (call.target == null) {
					invokes.Remove(call);
				} else if (call.due <= time + 1e-6) {
					if (call.repeat < 0) {
						invokes.Remove(call);
					} else {
						call.due += call.repeat;
					}
					Send(call.target, call.method);
				}
			}
			foreach (Tuple<MonoBehaviour, IEnumerator> coroutine in coroutines.ToArray()) {
				if (!Step(coroutine)) {
					coroutines.Remove(coroutine);
				}
			}
			Rigidbody2D.Step(Time.deltaTime);
			AudioSource.Step();
			Load();
		}

		// Loads the scene asked for, if any: every object but those kept goes, then the scene is built.
		public static void Load()
		{
			if (pending < 0) {
				return;
			}
			loaded = pending;
			pending = -1;
			DestroyRoots(false);
			scenes[loaded].Value();
			AwakeNew();
		}

		// Calls a script's method by name, public or private; an exception is printed, not thrown.
		public static object Send(Component target, string method, params object[] args)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null || info.GetParameters().Length != args.Length) {
				return null;
			}
			try {
				return info.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException, target.GetType().Name + "." + method);
				return null;
			}
		}

		internal static void AwakeNew()
		{
			foreach (Component c in Active<Component>()) {
				if (!c.awoken && !c.destroyed) {
					c.awoken = true;
					c.Wake();
				}
			}
		}

		// The components of active objects, as they are now.
		internal static List<T> Active<T>()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		private static bool Runs(MonoBehaviour b)
		{
			return b != null && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static bool Step(Tuple<MonoBehaviour, IEnumerator> coroutine)
		{
			if (coroutine.Item1 == null || !coroutine.Item1.gameObject.activeInHierarchy) {
				return false;
			}
			try {
				return coroutine.Item2.MoveNext();
			} catch (Exception e) {
				Report(e, coroutine.Item1.GetType().Name);
				return false;
			}
		}

		private static void Report(Exception e, string where)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (in " + where + ")");
		}

		private static void DestroyRoots(bool all)
		{
			foreach (GameObject o in objects.ToArray()) {
				if (o.transform.parent == null && (all || !o.kept)) {
					Object.Destroy(o);
				}
			}
		}
	}
}
