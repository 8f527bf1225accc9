// Stand-in for the Unity engine: objects, components, transforms and behaviours, with only the
// members that the game, the other stand-ins, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !ReferenceEquals(a, b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Adds a component, and first the components its RequireComponent asks for.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Exists(c => r.type.IsInstanceOfType(c)))
					Attach((Component)Activator.CreateInstance(r.type));
			return (T)Attach(new T());
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		/// <summary>Activating runs Awake where due; deactivating ends the coroutines below it.</summary>
		public void SetActive(bool value)
		{
			self = value;
			if (value)
				Engine.Awaken(this, true);
			else
				Engine.StopInactiveRoutines();
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName);
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	/// <summary>Position and rotation relative to the parent; the world values follow from them.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

		/// <summary>Turns the forward axis toward the target, with no roll.</summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude > 0)
				rotation = Quaternion.Euler(-Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		/// <summary>True for this transform and those below it.</summary>
		internal bool IsUnder(Transform other)
		{
			return this == other || (up != null && up.IsUnder(other));
		}
	}

	public class Behaviour : Component
	{
		internal bool started;
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the named method's coroutine at once up to its first yield.</summary>
		public void StartCoroutine(string methodName)
		{
			Engine.StartRoutine(this, methodName, (IEnumerator)Engine.Call(this, methodName));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, null, routine);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopRoutine(this, methodName);
		}

		/// <summary>Calls the method after time, then every repeatRate, in scaled time.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Engine.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	/// <summary>A menu path for the editor; the game puts it on methods, and it does nothing here.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
