// Stand-in for Unity's graphics: sprites, animators and cameras only hold what they are given;
// nothing is drawn. Art and animation clips are blank placeholders that carry a name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public float speed { get; set; } = 1;

		/// <summary>The state last asked for with Play.</summary>
		internal string state;

		public void SetBool(string name, bool value) => bools[name] = value;

		public void Play(string stateName) => state = stateName;
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera of the first active object tagged MainCamera.</summary>
		public static Camera main => FindObjectsOfType<GameObject>().FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent<Camera>();
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color black => new Color { a = 1 };
	}
}
