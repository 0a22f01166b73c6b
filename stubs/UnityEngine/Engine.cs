// Stand-in for the Unity engine: input, level loading, and the frame as Unity runs it, driven by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool click;
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && click;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// The level loads at the end of the frame.
		public static void LoadLevel(int index) => Engine.nextLevel = index;
	}

	// What the host needs to drive the game: the scene, the frames, and what touches what.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<int> build;
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static int? nextLevel;
		static readonly List<Action> contacts = new List<Action>();
		static readonly Dictionary<(GameObject, GameObject), List<(Collider2D, Collider2D, bool)>> touching =
			new Dictionary<(GameObject, GameObject), List<(Collider2D, Collider2D, bool)>>();

		// The old scene's objects go, and the host builds level n.
		public static void Load(int level) {
			objects.ForEach(o => o.gone = true);
			objects.Clear();
			destroyed.Clear();
			contacts.Clear();
			touching.Clear();
			Application.loadedLevel = level;
			build(level);
		}

		// One frame with these keys held and, where given, a left click at that screen pixel.
		public static void Frame(KeyCode[] keys = null, Vector3? click = null) {
			Input.heldBefore = Input.held;
			Input.held = new HashSet<KeyCode>(keys ?? new KeyCode[0]);
			Input.click = click.HasValue;
			Input.mousePosition = click ?? Input.mousePosition;
			foreach (var script in Scripts().Where(s => !s.started)) {
				script.started = true;
				Send(script, "Start");
			}
			var now = contacts.ToList();
			contacts.Clear();
			now.ForEach(report => report());
			foreach (var script in Scripts())
				Send(script, "Update");
			destroyed.ForEach(Remove);
			destroyed.Clear();
			if (nextLevel is int level) {
				nextLevel = null;
				Load(level);
			}
		}

		static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();

		static void Remove(GameObject o) {
			o.gone = true;
			objects.Remove(o);
			o.transform.parent = null;
			o.transform.children.ToList().ForEach(child => Remove(child.gameObject));
		}

		// Calls a method of each script of an active object, as Unity's messages do; an exception is printed, as Unity logs it.
		public static void Send(GameObject target, string method, params object[] args) {
			if (target.activeInHierarchy)
				foreach (var script in target.GetComponents<MonoBehaviour>())
					Send(script, method, args);
		}

		static void Send(MonoBehaviour script, string method, params object[] args) {
			var found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				found?.Invoke(script, found.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine($"{script.name}: {method}: {e.InnerException.Message}");
			}
		}

		// a begins touching b: both are told at the next frame's physics step, for each pair of their enabled colliders.
		// Returns why not, where they can't.
		public static string Touch(GameObject a, GameObject b) {
			if (touching.ContainsKey((a, b)))
				return "already touching";
			var pairs = (from x in Colliders(a) from y in Colliders(b) select (x, y, x.isTrigger || y.isTrigger)).ToList();
			if (pairs.Count == 0)
				return "touches nothing";
			touching[(a, b)] = pairs;
			contacts.Add(() => Report(a, b, pairs, "Enter"));
			return null;
		}

		public static string Leave(GameObject a, GameObject b) {
			if (!touching.Remove((a, b), out var pairs))
				return "not touching";
			contacts.Add(() => Report(a, b, pairs, "Exit"));
			return null;
		}

		static IEnumerable<Collider2D> Colliders(GameObject o) =>
			o.activeInHierarchy ? o.GetComponents<Collider2D>().Where(c => c.enabled) : Enumerable.Empty<Collider2D>();

		static void Report(GameObject a, GameObject b, List<(Collider2D, Collider2D, bool)> pairs, string phase) {
			foreach (var (x, y, trigger) in pairs) {
				if (trigger) {
					Send(a, "OnTrigger" + phase + "2D", y);
					Send(b, "OnTrigger" + phase + "2D", x);
				} else {
					Send(a, "OnCollision" + phase + "2D", new Collision2D { transform = b.transform });
					Send(b, "OnCollision" + phase + "2D", new Collision2D { transform = a.transform });
				}
			}
		}
	}
}
