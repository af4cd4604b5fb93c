// The start: does Unity's part for the game's scripts. It builds each scene's objects (Scenes.cs),
// runs frames and passes typed input and events on, one command a line from standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Numbers are read and printed with the invariant culture, so "0.5" parses and shows the same
	/// whatever the system locale.
	/// </summary>
	static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

	public static void Main()
	{
		// Scenes must be registered before the first load, since Engine.Load looks the name up in
		// Engine.Scenes and throws KeyNotFoundException for an unknown one.
		Scenes.Register();
		Execute("load Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	public static void Execute(string line)
	{
		// The line is split into at most three words, so the last keeps its inner spaces: "type
		// NameField Kalle Anka" gives the text "Kalle Anka".
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		// Missing words, bad numbers, unknown keys or objects and unknown scenes are reported and
		// skipped; any other exception is not caught here.
		try
		{
			switch (command)
			{
			case "load":
				Engine.Load(words[1]);
				Frame();
				break;
			case "wait":
				// Seconds become frames at 60 a second, rounded: "wait 3.9" runs 234 frames and
				// "wait 0.1" runs 6, while zero or less runs none.
				for (int frames = (int)Math.Round(Number(words[1]) * 60); frames > 0; frames--)
				{
					Frame();
				}
				break;
			case "send":
				// The third word holds the method and an optional argument, so "send Face subTo1"
				// calls subTo1 with no argument.
				string[] call = words[2].Split(' ', 2);
				Find(words[1]).SendMessage(call[0], Argument(call.Length > 1 ? call[1] : null));
				Frame();
				break;
			case "pointer":
				// Pointer, touch, release and type run no frame, so the new input is first seen by
				// the next command that does run one.
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "touch":
				Input.touches = new[] { new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = TouchPhase.Moved } };
				break;
			case "release":
				Input.touches = new Touch[0];
				break;
			case "key":
				// The key name is matched ignoring case, and the key stays held for one frame
				// only.
				Input.held.Add(Enum.Parse<KeyCode>(words[1], true));
				Frame();
				break;
			case "type":
				Find(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
				break;
			case "show":
				Show();
				break;
			case "":
				break;
			default:
				Console.WriteLine("Unknown command: " + command + " (load, wait, send, pointer, touch, release, key, type, show)");
				break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is System.Collections.Generic.KeyNotFoundException)
		{
			Console.WriteLine("Could not run '" + line.Trim() + "': " + e.Message);
		}
	}

	/// <summary>One frame; keys are held for that frame only.</summary>
	static void Frame()
	{
		Engine.Step();
		// Keys are cleared after the step, so a key sent with "key" is seen by exactly one Update
		// pass.
		Input.held.Clear();
	}

	static float Number(string text) => float.Parse(text, invariant);

	static object Argument(string text)
	{
		if (text == null)
		{
			return null;
		}
		// Whole numbers are passed as int and anything else as the string: "3" gives 3, while
		// "3.5" stays "3.5".
		return int.TryParse(text, NumberStyles.Integer, invariant, out int number) ? number : text;
	}

	/// <summary>
	/// Only active objects are found, and the ArgumentException thrown otherwise is reported by
	/// Execute.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

	/// <summary>Each active object: name, position, and its text, sprite, button state, animator and playing clip.</summary>
	static void Show()
	{
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			Vector3 p = g.transform.position;
			string line = string.Format(invariant, "{0} ({1:0.##}, {2:0.##})", g.name, p.x, p.y);
			string text = g.GetComponent<Text>()?.text ?? g.GetComponent<InputField>()?.text;
			if (text != null)
			{
				line += " text=\"" + text.Replace("\n", "\\n") + "\"";
			}
			Image image = g.GetComponent<Image>();
			SpriteRenderer renderer = g.GetComponent<SpriteRenderer>();
			if (image != null || renderer != null)
			{
				// When an object has both an Image and a SpriteRenderer, the Image's sprite is the
				// one shown.
				line += " sprite=" + ((image != null ? image.sprite : renderer.sprite)?.name ?? "none");
			}
			Button button = g.GetComponent<Button>();
			if (button != null)
			{
				line += button.interactable ? " interactable" : " not-interactable";
			}
			Animator animator = g.GetComponent<Animator>();
			if (animator != null)
			{
				line += " animator=" + (animator.runtimeAnimatorController?.name ?? "none") + string.Format(invariant, " speed={0}", animator.speed);
			}
			AudioSource source = g.GetComponent<AudioSource>();
			if (source != null)
			{
				line += source.isPlaying ? " playing=" + source.clip.name : " silent";
			}
			if (g.transform.localScale.x != 1 || g.transform.localScale.y != 1)
			{
				line += string.Format(invariant, " scale=({0:0.##}, {1:0.##})", g.transform.localScale.x, g.transform.localScale.y);
			}
			Console.WriteLine(line);
		}
	}
}
