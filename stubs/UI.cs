// Stand-in for Unity's UI components: they hold their text, sprite or state; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class InputField : Behaviour
	{
		public string text { get; set; } = "";
	}
}
