// Stand-in for the iTween plug-in: MoveTo moves an object's given x and y to their targets, linearly
// over "time" seconds, frame by frame, as a component of the object; a new MoveTo on an object
// replaces its running one, and a time of 0 or less lands at once.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static readonly List<iTween> running = new List<iTween>();
	Vector3 from;
	Hashtable args;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		running.FindAll(t => t.gameObject == target).ForEach(t => t.Stop());
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.args = args;
		running.Add(tween);
		tween.Update();
	}

	/// <summary>Tweens still running.</summary>
	public static int Count()
	{
		running.RemoveAll(t => t == null);
		return running.Count;
	}

	void Update()
	{
		float time = Convert.ToSingle(args["time"]);
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		elapsed += Time.deltaTime;
		Vector3 position = transform.position;
		if (args.ContainsKey("x"))
		{
			position.x = from.x + (Convert.ToSingle(args["x"]) - from.x) * t;
		}
		if (args.ContainsKey("y"))
		{
			position.y = from.y + (Convert.ToSingle(args["y"]) - from.y) * t;
		}
		transform.position = position;
		if (t >= 1)
		{
			Stop();
		}
	}

	void Stop()
	{
		running.Remove(this);
		Destroy(this);
	}
}
