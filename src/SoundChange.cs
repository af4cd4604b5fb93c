using UnityEngine;

public class SoundChange : MonoBehaviour {

	public AudioClip sound;
	float timed = 0f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		timed += Time.deltaTime;
		
		// The clip is only swapped after 5 s and while nothing plays; Play is never called here.
		if (timed > 5f && gameObject.GetComponent<AudioSource>().isPlaying == false) {
			gameObject.GetComponent<AudioSource> ().clip = sound;
		}
		
	}
}
