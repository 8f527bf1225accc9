// Stand-in for the Unity engine: the host's side of it (scenes, frames, the player's log).
// Not Unity: the plain frame loop that the game's scripts, the example and the tests run in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host (the example or a test) drives: it registers the scenes with a builder each,
	/// loads one, sets the input and steps frames.
	/// </summary>
	public static class Engine
	{
		/// <summary>Every line that Debug.Log, Application and the stand-ins printed, in order.</summary>
		public static readonly List<string> log = new List<string>();
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static double time;
		internal static int pending = -1;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double wake;
			public bool done;
		}

		/// <summary>A clean engine: no scene, no objects, no prefs, no input, time at 0 and scale 1.</summary>
		public static void Reset()
		{
			log.Clear(); scenes.Clear(); objects.Clear(); routines.Clear(); contacts.Clear();
			PlayerPrefs.ints.Clear(); Input.held.Clear(); Input.before.Clear(); Input.axes.Clear(); Input.touches.Clear();
			Input.mousePosition = Vector3.zero;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevel = -1;
			Time.timeScale = 1;
			time = 0; pending = -1; quit = false;
		}

		/// <summary>Adds a scene; its build index is the order of registration.</summary>
		public static void Register(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static int SceneIndex(string name)
		{
			return scenes.FindIndex(s => s.Key == name);
		}

		public static string loadedScene { get { return Application.loadedLevel < 0 ? null : scenes[Application.loadedLevel].Key; } }

		/// <summary>Loads a scene at once, as the player starting the game.</summary>
		public static void Load(string name)
		{
			pending = SceneIndex(name);
			LoadPending();
		}

		/// <summary>The loaded scene's objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>
		/// One frame: Awake and Start where due, FixedUpdate and the physics events (while time
		/// runs), Update (the animations' too), the due coroutines and Invoke calls, LateUpdate, and
		/// a scene load asked for during the frame.
		/// </summary>
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (GameObject g in objects.ToArray())
				Awaken(g, false);
			StartAll();
			if (Time.deltaTime > 0)
			{
				Each("FixedUpdate");
				Contacts();
			}
			Each("Update");
			foreach (Routine r in routines.ToArray())
				if (!r.done && time + 1e-4 >= r.wake)
					Advance(r);
			routines.RemoveAll(r => r.done);
			Each("LateUpdate");
			Input.before = new HashSet<string>(Input.held);
			if (pending >= 0)
				LoadPending();
		}

		internal static void Print(string line)
		{
			log.Add(line);
			Console.Error.WriteLine(line);
		}

		static void LoadPending()
		{
			int index = pending;
			pending = -1;
			objects.Clear(); routines.Clear(); contacts.Clear();
			Application.loadedLevel = index;
			building = true;
			scenes[index].Value();
			building = false;
			foreach (GameObject g in objects.ToArray())
				Awaken(g, false);
		}

		/// <summary>Calls Awake on the components of an object active in the hierarchy, once each.</summary>
		internal static void Awaken(GameObject g, bool children)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray())
				if (!c.awoken)
				{
					c.awoken = true;
					Call(c, "Awake");
				}
			if (children)
				foreach (Transform child in g.transform.children.ToArray())
					Awaken(child.gameObject, true);
		}

		static void StartAll()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (GameObject g in objects.ToArray())
					foreach (Component c in g.components.ToArray())
						if (c is Behaviour b && b.enabled && g.activeInHierarchy && StartOnce(b))
							any = true;
			}
		}

		static void Each(string method)
		{
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is Behaviour b && b.enabled && g.activeInHierarchy)
					{
						StartOnce(b);
						Call(b, method);
					}
		}

		/// <summary>Calls Start unless it has run; true when it ran now.</summary>
		static bool StartOnce(Behaviour b)
		{
			if (b.started)
				return false;
			b.started = true;
			Call(b, "Start");
			return true;
		}

		/// <summary>Calls a method by name, private ones too; null when the object has none.</summary>
		internal static object Call(object target, string name, params object[] args)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		internal static void Send(GameObject g, string method, object arg)
		{
			if (g.activeInHierarchy)
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour)
						Call(c, method, arg);
		}

		internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, name = name, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			if (!r.body.MoveNext())
				r.done = true;
			else
				r.wake = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal static void StopRoutine(MonoBehaviour owner, string name)
		{
			foreach (Routine r in routines)
				if (r.owner == owner && r.name == name)
					r.done = true;
		}

		/// <summary>Ends the coroutines of behaviours that are no longer active in the hierarchy.</summary>
		internal static void StopInactiveRoutines()
		{
			foreach (Routine r in routines)
				if (!r.owner.gameObject.activeInHierarchy)
					r.done = true;
		}

		internal static List<Collider> ActiveColliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider collider)
							found.Add(collider);
			return found;
		}

		/// <summary>
		/// Overlapping spheres of different objects, neither an ancestor of the other, touch: a
		/// trigger on either side gives OnTriggerEnter/OnTriggerExit, else OnCollisionEnter, on both.
		/// </summary>
		static void Contacts()
		{
			List<Collider> all = ActiveColliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!a.transform.IsUnder(b.transform) && !b.transform.IsUnder(a.transform)
						&& Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
				if (!contacts.Contains((a, b)))
				{
					if (a.isTrigger || b.isTrigger)
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach ((Collider a, Collider b) in contacts)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger))
				{
					Send(a.gameObject, "OnTriggerExit", b);
					Send(b.gameObject, "OnTriggerExit", a);
				}
			contacts = now;
		}
	}
}
