using UnityEngine;

public class MoviePlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Plays the bundled clip full screen; any input cancels it.
		Handheld.PlayFullScreenMovie("obvevel_plaster.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
