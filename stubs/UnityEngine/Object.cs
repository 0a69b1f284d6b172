// Stand-in for the Unity engine (a host that is not rebuilt): objects, components and behaviours,
// with the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// No equality operator is defined, so a destroyed object still compares unequal to null,
	/// unlike Unity, where it equals null once destroyed.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Takes effect at the end of the frame, so a message sent later in the same frame still
		/// reaches the object.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj != null && !Engine.pendingDestroy.Contains(obj))
			{
				Engine.pendingDestroy.Add(obj);
			}
		}

		/// <summary>
		/// Only the object itself is marked, so its children are removed on a load here, unlike
		/// Unity, which keeps a kept root's whole hierarchy.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public T AddComponent<T>() where T : Component
		{
			return AddComponent<T>(null);
		}

		/// <summary>
		/// Host side: sets the fields that a scene would set before Main and Awake run.
		/// </summary>
		public T AddComponent<T>(Action<T> fields) where T : Component
		{
			return (T)AddComponent(typeof(T), c => fields?.Invoke((T)c));
		}

		Component AddComponent(Type type, Action<Component> fields = null)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (var requiredType in required.types.Where(t => GetComponent(t) == null))
				{
					AddComponent(requiredType);
				}
			}
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			fields?.Invoke(component);
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.Send(behaviour, "Main", null);
				Engine.Send(behaviour, "Awake", null);
			}
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			var received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				received |= Engine.Send(behaviour, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				// A message with no receiver throws here, where Unity logs an error instead.
				throw new InvalidOperationException("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		/// <summary>
		/// A leading "/" finds root objects only.
		/// </summary>
		public static GameObject Find(string name)
		{
			// A slash after the first character is matched as part of the name here, unlike Unity,
			// which reads it as a path down the hierarchy.
			var rootOnly = name.StartsWith("/");
			var wanted = rootOnly ? name.Substring(1) : name;
			return Engine.objects.FirstOrDefault(o => o.name == wanted && (!rootOnly || o.transform.parent == null));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal int frame;
		internal double at;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type[] types;

		public RequireComponent(params Type[] types)
		{
			this.types = types;
		}
	}
}
