using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the host's commands as a player types them. The game's state is static, so each
/// test starts from a clean one.</summary>
public abstract class Play
{
	protected Play()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Profile.name = "";
		TouchScript.numWounds = 0;
		Face.PlasterMe = false;
		CamFollow.seconds = 0;
		CamFollow.top_score = 0;
		MenuScript.Sound_On = false;
		IntroSplash.startAlready = false;
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			Array.ForEach(commands, Program.Execute);
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	protected static Vector3 Position(string name) => GameObject.Find(name).transform.position;
}
