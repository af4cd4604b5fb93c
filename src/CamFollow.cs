/*
 * Keeps the round's score in the static seconds and writes it, floored, to the target Text each
 * frame while play is neither frozen by CountStart nor crashed. Start loads the stored high score
 * and name from PlayerPrefs and swallows any exception there. After a crash, Update shows ouch and
 * a sticker chosen by the wound count.
 */
using UnityEngine;
using UnityEngine.UI;

public class CamFollow : MonoBehaviour {
	public GameObject target;
	public GameObject topScore;
	public static float seconds;
	public static float top_score;
	public static float my_top_score;
	public static string top_name;
	public static bool crashed;
	public GameObject ouch;

	public GameObject cur_sticker;
	public Sprite again;
	public Sprite[] stickers;
	float timed;

	// Use this for initialization
	void Start () {
		try {
			if (ouch != null) {
				ouch.SetActive (false);
			}
			crashed = false;

			if (top_score == 0) {
				top_name = Profile.name;
			}
			// seconds survives a scene load only while Face.PlasterMe is true; otherwise the round
			// starts from 0.
			if (!Face.PlasterMe) {
				seconds = 0;
			}

			top_score = PlayerPrefs.GetFloat ("top");
			top_name = PlayerPrefs.GetString ("top_name");

			topScore.GetComponent<Text> ().text = "High Score: \n" + top_name + ": " + Mathf.FloorToInt (top_score);

			cur_sticker.SetActive (false);
			PrintScore ();

		} catch {

		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if (CountStart.freezGame) return;

		if (!crashed) {
			// Adds 100 points per second, e.g. 1.5 s of play gives 150.
			seconds += Time.deltaTime * 100.0f;
			PrintScore ();
		} else if (ouch != null) {
			ouch.SetActive (true);
			if (TouchScript.numWounds < 3) {
				ouch.GetComponent<SpriteRenderer> ().sprite = again;
			}
			if (cur_sticker != null) {
				cur_sticker.SetActive (true);
	
				switch (TouchScript.numWounds) {
				case 0:
					cur_sticker.GetComponent<Image> ().sprite = stickers [0];
					break;
				case 1:
					cur_sticker.GetComponent<Image> ().sprite = stickers [1];
					break;
				case 2:
					cur_sticker.GetComponent<Image> ().sprite = stickers [2];
					break;
				case 3:
					cur_sticker.GetComponent<Image> ().sprite = stickers [3];
					break;
				}
			}
		}
	}

	void PrintScore() {
		target.GetComponent<Text> ().text = "Poäng: " + Mathf.FloorToInt (seconds);
	}
}
