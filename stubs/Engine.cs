// Stand-in for Unity's player loop and scene loading (Engine, Application, Time, Debug). The host
// registers a builder for each scene and calls Engine.Step once a frame; every frame lasts 1/60 s.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation
		{
			public double due;
			public MonoBehaviour target;
			public string method;
		}

		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		internal static string pendingScene;
		internal static double now;

		/// <summary>Destroys every object of the scene and builds the named one at once.</summary>
		public static void Load(string scene)
		{
			GameObject.all.ToList().ForEach(g => g.Remove());
			invokes.Clear();
			pendingScene = null;
			Scenes[scene]();
		}

		/// <summary>One frame: Start, physics, Update, due Invokes, then a pending scene load.</summary>
		public static void Step()
		{
			now += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (Live(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			Physics2D.Step();
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (Live(behaviour) && behaviour.started)
				{
					Call(behaviour, "Update");
				}
			}
			Invocation next;
			while ((next = invokes.Where(i => i.due <= now + 1e-4).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				invokes.Remove(next);
				if (next.target != null)
				{
					Call(next.target, next.method);
				}
			}
			if (pendingScene != null)
			{
				Load(pendingScene);
			}
		}

		static bool Live(Behaviour behaviour) => behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

		internal static void Schedule(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Invocation { due = now + delay, target = target, method = method });
		}

		/// <summary>Calls a method by name, private ones too; a script's exception is logged, as Unity does.</summary>
		internal static bool Call(object target, string method, params object[] args)
		{
			MethodInfo found = target.GetType()
				.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			if (found == null)
			{
				return false;
			}
			try
			{
				found.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame; an unknown scene logs an error and changes nothing.</summary>
		public static void LoadLevel(string name)
		{
			if (Engine.Scenes.ContainsKey(name))
			{
				Engine.pendingScene = name;
			}
			else
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
			}
		}

		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	public static class Time
	{
		public static float deltaTime => 1f / 60f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}
}
