/*
 * Every frame, this writes the floored score, keeps numWounds within 0 to 4, and saves a new high
 * score with the profile name to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchScript : MonoBehaviour {

	public static int numWounds = 0;
	public GameObject gamecenter;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		GameObject.Find ("target").GetComponent<Text> ().text = "Poäng: " + Mathf.FloorToInt (CamFollow.seconds);

		// ShowStick.afterAnim increments numWounds without any limit, so the range is enforced
		// here.
		if (numWounds > 4) {
			numWounds = 4;
		}
		if (numWounds < 0) {
			numWounds = 0;
		}
		
		// A high score is recorded only when there are no wounds and PlasterMe is false.
		if (numWounds == 0 && Face.PlasterMe == false) {
			
			if (CamFollow.top_score < CamFollow.seconds) {
				CamFollow.top_score = CamFollow.seconds;
				CamFollow.top_name = Profile.name;
				
				PlayerPrefs.SetFloat ("top", CamFollow.top_score);	
				PlayerPrefs.SetString ("top_name", CamFollow.top_name);
			}
		}
		
	}
	
	
	void GotoMenu(){
		Application.LoadLevel ("Menu");
	}
	
	void Replay(){
		Application.LoadLevel (PlayerPrefs.GetString ("level"));
	}
}
