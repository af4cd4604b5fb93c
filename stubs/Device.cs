// Stand-in for Unity's device access: input that the host sets, PlayerPrefs kept in memory, and
// Handheld's movie player, which prints what it was asked to play.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position { get; set; }

		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		/// <summary>Keys held this frame; the host sets them.</summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		public static Touch[] touches { get; set; } = new Touch[0];

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetKey(KeyCode key) => held.Contains(key);
	}

	/// <summary>Missing keys, or keys stored as another type, read 0 or "".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int number ? number : 0;

		public static float GetFloat(string key) => prefs.TryGetValue(key, out object value) && value is float number ? number : 0;

		public static string GetString(string key) => prefs.TryGetValue(key, out object value) && value is string text ? text : "";

		public static void SetInt(string key, int value) => prefs[key] = value;

		public static void SetFloat(string key, float value) => prefs[key] = value;

		public static void SetString(string key, string value) => prefs[key] = value;

		public static void DeleteAll() => prefs.Clear();
	}

	public enum FullScreenMovieControlMode
	{
		CancelOnInput
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("PlayFullScreenMovie: " + path + " (" + controlMode + ")");
		}
	}
}
