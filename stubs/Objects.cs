// Stand-in for Unity's objects: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// A destroyed object compares equal to null, as Unity's does; an object is active only if it and all
// its parents are.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>
		/// This stub destroys the object at once, whereas Unity delays destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				gameObject.Remove();
			}
			else if (obj is Component component)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		/// <summary>Active objects of the type, and the components of active objects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.all.Where(g => g.activeInHierarchy)
				.SelectMany(g => new Object[] { g }.Concat(g.components)).OfType<T>().ToArray();
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => ReferenceEquals(this, other);

		public override int GetHashCode() => base.GetHashCode();
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public Transform transform { get; }

		public string tag { get; set; } = "Untagged";

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Unlike Unity, adding a component in this stub calls no Awake or OnEnable.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>Calls the method on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!Broadcast(methodName, value == null ? new object[0] : new[] { value }))
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal bool Broadcast(string methodName, params object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				received |= Engine.Call(behaviour, methodName, args);
			}
			return received;
		}

		internal void Remove()
		{
			destroyed = true;
			transform.destroyed = true;
			all.Remove(this);
			components.ForEach(c => c.destroyed = true);
			all.Where(g => ReferenceEquals(g.transform.parent, transform)).ToList().ForEach(g => g.Remove());
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);

		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>World position only: a child's position follows its parent's.</summary>
	public class Transform : Component
	{
		Vector3 localPosition;

		/// <summary>
		/// Setting the parent here keeps the local offset, so the world position moves, whereas
		/// Unity's parent setter keeps the world position.
		/// </summary>
		public Transform parent { get; set; }

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
	}
}
