// Stand-in for the Unity engine's objects: Object, Component, Behaviour, MonoBehaviour, GameObject,
// Transform and the components the scripts use, with only the members that src/ and the start call.
using System;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Clones a GameObject with copies of its components, named "X(Clone)".
		/// </summary>
		public static Object Instantiate(Object original)
		{
			// Unlike Unity, the clone's components get no Awake call here.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.activeSelf = source.activeSelf;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Unity destroys at the end of the frame; this stub removes the object and calls
			// OnDestroy at once.
			if (obj == null)
				return;
			if (obj is GameObject gameObject)
			{
				GameObject.all.Remove(gameObject);
				foreach (Component component in gameObject.components)
				{
					component.Message("OnDestroy");
					component.destroyed = true;
				}
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// A destroyed object equals null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public new string name
		{
			get { return gameObject.name; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Calls the named method of this component, public or not, if it has one.
		/// </summary>
		internal void Message(string method, params object[] args)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Time.time + time, this, methodName));
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform = new Transform();

		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			all.Add(this);
		}

		/// <summary>
		/// Calls OnEnable on the enabled behaviours when the object turns on.
		/// </summary>
		public void SetActive(bool value)
		{
			bool turnsOn = value && !activeSelf;
			activeSelf = value;
			if (turnsOn)
				foreach (Component component in components)
					if (component is Behaviour behaviour && behaviour.enabled)
						behaviour.Message("OnEnable");
		}

		public T GetComponent<T>() where T : Component
		{
			// Unity throws MissingReferenceException here; this stub throws
			// InvalidOperationException.
			if (destroyed)
				throw new InvalidOperationException("The GameObject " + name + " has been destroyed but you are still trying to access it.");
			return (T)components.Find(component => component is T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			component.Message("Awake");
			return component;
		}

		public void SendMessage(string methodName, object value)
		{
			// A message no component handles passes silently here, where Unity's SendMessage by
			// default logs an error.
			foreach (Component component in components)
				component.Message(methodName, value);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Collider : Component
	{
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		/// <summary>
		/// A plain field in this stub: Unity's material getter copies sharedMaterial on first read,
		/// here it stays null until assigned.
		/// </summary>
		public Material material;
	}

	public class Material : Object
	{
		public int renderQueue;

		public Material()
		{
		}

		public Material(Material source)
		{
			renderQueue = source.renderQueue;
		}
	}

	public class ParticleSystem : Component
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Writes one line naming the sound.
		/// </summary>
		public void Play()
		{
			Console.WriteLine("sound: " + name);
		}
	}
}
