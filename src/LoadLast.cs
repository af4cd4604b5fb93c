using UnityEngine;

public class LoadLast : MonoBehaviour {
	public string last;

	// Use this for initialization
	void Start ()
	{
		// Stores this object's scene name under the "level" key when the scene starts.
		PlayerPrefs.SetString("level", last);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
