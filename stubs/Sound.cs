// Stand-in for Unity's sound: nothing is heard; a source plays its clip for the clip's length.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		double playsUntil = double.MinValue;

		public AudioClip clip { get; set; }

		/// <summary>Disabling the source stops it.</summary>
		public override bool enabled
		{
			get => base.enabled;
			set
			{
				base.enabled = value;
				if (!value)
				{
					playsUntil = double.MinValue;
				}
			}
		}

		public bool isPlaying => enabled && Engine.now < playsUntil;

		public void Play()
		{
			if (enabled && clip != null)
			{
				playsUntil = Engine.now + clip.length;
			}
		}
	}
}
