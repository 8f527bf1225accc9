// Stand-in for the Unity engine: animation, rendering, cameras, UI, input, time, application,
// prefs and the log, with only the members that the game, the other stand-ins, the example and
// the tests call.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Clips are blank placeholders made on first use, each one second long; a played clip stops
	/// after its length at its speed.
	/// </summary>
	public class Animation : Behaviour
	{
		/// <summary>The default clip, which Play() plays.</summary>
		public string clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState current;
		float played;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public bool isPlaying { get { return current != null; } }
		/// <summary>The name of the clip that is playing, or null.</summary>
		public string playing { get { return current == null ? null : current.name; } }

		public void Play() { Begin(clip); }
		public void Stop() { current = null; }

		/// <summary>Switches to the clip, unless it is the one already playing.</summary>
		public void CrossFade(string animation)
		{
			if (playing != animation)
				Begin(animation);
		}

		void Begin(string name)
		{
			current = this[name];
			played = 0;
		}

		void Update()
		{
			if (current != null && (played += Time.deltaTime * current.speed) >= current.length)
				current = null;
		}
	}

	public class AnimationState
	{
		internal string name;
		public float speed = 1;
		public float length = 1;
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class RectTransform : Component
	{
		public Vector2 anchoredPosition;
	}

	/// <summary>Orthographic, 100 screen pixels to a unit, with pixel (0, 0) on the camera's axis.</summary>
	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject g = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0) / 100, transform.forward);
		}
	}

	public enum KeyCode { A, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>The host sets what is held (keys, buttons and "Mouse0" by name), the axes, the mouse and the touches.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<string> held = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<Touch> touches = new List<Touch>();
		internal static HashSet<string> before = new HashSet<string>();

		public static bool GetKeyDown(KeyCode key) { return Down(key.ToString()); }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return Down(buttonName); }
		public static bool GetMouseButton(int button) { return held.Contains("Mouse" + button); }
		public static bool GetMouseButtonDown(int button) { return Down("Mouse" + button); }
		public static bool GetMouseButtonUp(int button) { return !held.Contains("Mouse" + button) && before.Contains("Mouse" + button); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static float GetAxis(string axisName)
		{
			axes.TryGetValue(axisName, out float value);
			return value;
		}

		static bool Down(string name) { return held.Contains(name) && !before.Contains(name); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's length in scaled time.</summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pending = Engine.SceneIndex(name); }
		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }

		public static void Quit()
		{
			Engine.Print("Quit");
			Engine.quit = true;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			ints.TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message.ToString()); }
		public static void LogWarning(object message) { Engine.Print("Warning: " + message); }
	}

	namespace UI
	{
		public class Text : Behaviour
		{
			public string text;
		}
	}
}
