// Stand-in for Unity's 2D physics, kept plain: box colliders, a Rigidbody2D that falls by
// Physics2D.gravity and rests on solid colliders, and the enter messages, sent once per contact to
// the behaviours of both objects. Disabled colliders are ignored.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Collider2D is an abstract base with no size, whereas here it acts as a box collider
	/// centred on its object.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal bool Touches(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) <= (size.x + other.size.x) / 2 + 1e-3f
				&& Math.Abs(a.y - b.y) <= (size.y + other.size.y) / 2 + 1e-3f;
		}
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
	}

	public class Rigidbody2D : Component
	{
		internal float fallSpeed;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		internal static void Step()
		{
			List<Collider2D> colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				body.fallSpeed += gravity.y * Time.deltaTime;
				float dy = body.fallSpeed * Time.deltaTime;
				Collider2D own = body.GetComponent<Collider2D>();
				bool solid = own != null && own.enabled && !own.isTrigger;
				foreach (Collider2D ground in colliders.Where(c => solid && !c.isTrigger && c.gameObject != body.gameObject))
				{
					float bottom = own.transform.position.y - own.size.y / 2;
					float top = ground.transform.position.y + ground.size.y / 2;
					bool above = Math.Abs(own.transform.position.x - ground.transform.position.x) < (own.size.x + ground.size.x) / 2;
					if (above && bottom >= top - 1e-3f && bottom + dy < top)
					{
						dy = top - bottom;
						body.fallSpeed = 0;
					}
				}
				body.transform.position += new Vector3(0, dy, 0);
			}
			contacts.RemoveWhere(pair => !colliders.Contains(pair.Item1) || !colliders.Contains(pair.Item2));
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					bool live = a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;
					if (a.gameObject == b.gameObject || !live || !a.Touches(b))
					{
						contacts.Remove((a, b));
					}
					else if (contacts.Add((a, b)))
					{
						Enter(a, b);
						Enter(b, a);
					}
				}
			}
		}

		/// <summary>
		/// Unity sends these messages only when one of the two objects has a Rigidbody2D, whereas
		/// this stub sends them for any overlapping pair.
		/// </summary>
		static void Enter(Collider2D own, Collider2D other)
		{
			if (own.isTrigger || other.isTrigger)
			{
				own.gameObject.Broadcast("OnTriggerEnter2D", other);
			}
			else
			{
				own.gameObject.Broadcast("OnCollisionEnter2D", new Collision2D { collider = other });
			}
		}
	}
}
