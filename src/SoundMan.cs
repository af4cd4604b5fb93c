using UnityEngine;

public class SoundMan : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		
		// Polled every frame, so changing MenuScript.Sound_On takes effect at once; re-enabling
		// restarts the main camera's music if it stopped.
		if (MenuScript.Sound_On == false) {
			Camera.main.GetComponent<AudioSource> ().enabled = false;
		} else {
			Camera.main.GetComponent<AudioSource> ().enabled = true;
			
			if (!Camera.main.GetComponent<AudioSource> ().isPlaying) {
				Camera.main.GetComponent<AudioSource> ().Play ();
			}
		}
		
	}
}
