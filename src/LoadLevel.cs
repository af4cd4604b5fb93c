/*
 * Loads the named scene on Load, ignoring null or one-character names.
 */
using UnityEngine;
public class LoadLevel : MonoBehaviour {
	public string level;

	public void Load()
	{
		if (level != null && level.Length > 1)
		{
			Debug.Log("Loading level: " + level);
			Application.LoadLevel(level);
		}
	}
}
