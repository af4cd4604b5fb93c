/*
 * Drives a round of four wounds from two counters. TouchScript.numWounds is the number of wounds
 * still open; Start sets it to 4 and Blood lowers it on each bandage. substatus is the step on the
 * current wound; Blood moves it to 2, 3 and back to 0, and subTo1 sets step 1. Every frame, Update
 * derives from these two values the face sprite, which hand and cam hint is shown, which tool
 * Button is interactable, the Panel_Main animator controller and the great and fantasy banners.
 * When no wounds remain, it records high scores and, through lastAlert and GoAgain, returns to the
 * Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Face : MonoBehaviour {
	public Sprite face0;
	public Sprite face1;
	public Sprite face2;
	public Sprite face3;
	public Sprite face4;

	public GameObject bottle;
	public GameObject towl;

	public GameObject blood1;
	public GameObject blood2;
	public GameObject blood3;
	public GameObject blood4;

	public GameObject band1;
	public GameObject band2;
	public GameObject band3;
	public GameObject band4;

	public GameObject hand1;
	public GameObject hand2;
	public GameObject hand3;
	public GameObject hand4;

	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cam4;

	public RuntimeAnimatorController wound1;
	public RuntimeAnimatorController wound2;
	public RuntimeAnimatorController wound3;
	public RuntimeAnimatorController wound4;

	public GameObject fantasy;
	public GameObject great;
	public GameObject salve;
	public GameObject lastScore;
	/// <summary>
	/// Update maps the step to the usable tool: 1 the bottle, 2 the towel, 3 the current wound's
	/// band, 0 none. DragScript also blocks every drag at 0.
	/// </summary>
	public int substatus;

	public Sprite stick1,stick2,stick3,stick4;

	public GameObject exitButton;
	public GameObject closeWin;

	/// <summary>
	/// Static, so it outlives scene loads; while true, CamFollow.Start keeps seconds instead of
	/// zeroing it. Each setter here clears it.
	/// </summary>
	public static bool PlasterMe;
	bool lastAlertQueued;

	/// <summary>
	/// Zeroes the score first because seconds is static and outlives the scene.
	/// </summary>
	public void goToMenu(){
		CamFollow.seconds = 0;
		Application.LoadLevel ("Menu");
	}
	public void closeWinShow(){
		closeWin.SetActive (true);
	}
	public void closeWinHide(){
		closeWin.SetActive (false);
	}

	/// <summary>
	/// Blood calls subTo2, subTo3 and subTo0 after the bottle, towel and band drops; Update picks
	/// up the new step on its next frame.
	/// </summary>
	public void subTo1(){
		substatus = 1;
	}
	public void subTo2(){
		substatus = 2;
	}
	public void subTo3(){
		substatus = 3;
	}
	public void subTo0(){
		substatus = 0;
	}

	public void plasterMe(){
		PlasterMe = false;

	}

	/// <summary>
	/// Resets the statics that outlive the scene before loading Menu. lastAlert invokes it by name,
	/// so renaming it breaks that Invoke.
	/// </summary>
	public void GoAgain(){
		PlasterMe = false;
		TouchScript.numWounds = 0;
		Application.LoadLevel ("Menu");
	}

	/// <summary>
	/// numWounds is forced to 4 here, so the switches below take their case-4 branches whatever
	/// GoAgain left behind.
	/// </summary>
	void Start () {
		TouchScript.numWounds = 4;
		closeWin.SetActive (false);
		lastScore.SetActive (false);
		salve.SetActive (false);
		// The object and its Text are both null-checked, so a scene without Alert_Score still
		// starts; the score is floored, e.g. 99.9 shows as 99.
		GameObject alertScore = GameObject.Find ("Alert_Score");
		if (alertScore != null)
		{
			UnityEngine.UI.Text text = alertScore.GetComponent <UnityEngine.UI.Text>();
			if (text != null)
			{
				text.text = "Poäng: " + Mathf.FloorToInt (CamFollow.seconds);
			}
		}

		// The second switch runs after this one and sets the same Image, so its face sprite is the
		// one left showing.
		switch (TouchScript.numWounds) {
		case 0: gameObject.GetComponent<Image> ().sprite = null; break;
		case 1: gameObject.GetComponent<Image> ().sprite = stick1; break;
		case 2: gameObject.GetComponent<Image> ().sprite = stick2; break;
		case 3: gameObject.GetComponent<Image> ().sprite = stick3; break;
		case 4: gameObject.GetComponent<Image> ().sprite = stick4; break;
		}

		lastScore.SetActive (false);
		// A count of n shows the last n blood and band objects, e.g. count 2 shows blood3, blood4,
		// band3 and band4 and hides the rest; count 0 hides all eight.
		switch (TouchScript.numWounds) {
		case 0: 	gameObject.GetComponent<Image>().sprite = face0; 
		// Blood
					blood1.SetActive (false);
					blood2.SetActive (false);
					blood3.SetActive (false);
					blood4.SetActive (false);
					band1.SetActive (false);
					band2.SetActive (false);
					band3.SetActive (false);
					band4.SetActive (false);
			break;
		case 1: 	gameObject.GetComponent<Image>().sprite = face1;
					blood1.SetActive (false);
					blood2.SetActive (false);
					blood3.SetActive (false);
					blood4.SetActive (true);
					band1.SetActive (false);
					band2.SetActive (false);
					band3.SetActive (false);
					band4.SetActive (true);
			break;

		case 2: 	gameObject.GetComponent<Image>().sprite = face2;
					blood1.SetActive (false);
					blood2.SetActive (false);
					blood3.SetActive (true);
					blood4.SetActive (true);
					band1.SetActive (false);
					band2.SetActive (false);
					band3.SetActive (true);
					band4.SetActive (true);
					break;

		case 3: 	gameObject.GetComponent<Image>().sprite = face3;
					blood1.SetActive (false);
					blood2.SetActive (true);
					blood3.SetActive (true);
					blood4.SetActive (true);
					band1.SetActive (false);
					band2.SetActive (true);
					band3.SetActive (true);
					band4.SetActive (true);
					break;

		case 4: 	gameObject.GetComponent<Image>().sprite = face4;
					blood1.SetActive (true);
					blood2.SetActive (true);
					blood3.SetActive (true);
					blood4.SetActive (true);
					band1.SetActive (true);
					band2.SetActive (true);
					band3.SetActive (true);
					band4.SetActive (true);
			break;

		}


	

		// Blood shows the salve again on each bandage, and the step-1 branches in Update hide it.
		salve.SetActive (false);
	}

	/// <summary>
	/// Runs 4 s after Update first sees no wounds left. It shows the lastScore panel with the
	/// floored score and schedules GoAgain 4 s later, so Menu loads about 8 s after that frame.
	/// </summary>
	void lastAlert() {
		lastScore.SetActive (true);
		GameObject.Find ("Last").GetComponent<UnityEngine.UI.Text> ().text = "BRA GJORT!\nDIN POÄNG : " + Mathf.FloorToInt(CamFollow.seconds).ToString();
		Invoke ("GoAgain", 4);
	}
	
	// Update is called once per frame
	void Update () {
		// The whole UI is reapplied every frame from numWounds and substatus. An object that a
		// branch leaves untouched keeps whatever an earlier state set, so a change to one branch
		// can show up in the states that follow it.
		switch (TouchScript.numWounds) {
		// With no wounds left, the exit button is hidden and face0 shown.
		case 0: exitButton.SetActive (false); gameObject.GetComponent<Image>().sprite = face0; 
				switch(substatus) {
					case 0:
						hand4.SetActive(false);
						hand1.SetActive(false);
						hand2.SetActive(false);
						hand3.SetActive(false);

						cam4.SetActive(false);
						cam1.SetActive(false);
						cam2.SetActive(false);
						cam3.SetActive(false);

						// Every tool is disabled in the finished state.
						bottle.GetComponent<Button> ().interactable = false;
						towl.GetComponent<Button> ().interactable = false;

						band1.GetComponent<Button> ().interactable = false;
						band2.GetComponent<Button> ().interactable = false;
						band3.GetComponent<Button> ().interactable = false;
						band4.GetComponent<Button> ().interactable = false;

						if (TouchScript.numWounds != 4) {
							// Panel_Main is looked up by name on each use; here it keeps wound4,
							// the controller of the wound just finished.
							GameObject.Find ("Panel_Main").GetComponent<Animator> ().runtimeAnimatorController = wound4;
							GameObject.Find ("Panel_Main").GetComponent<Animator> ().speed = -2;
						}
						great.SetActive (false);
						fantasy.SetActive (false);
						// Personal best goes to mytop, and the overall best with the player's name
						// goes to top and top_name. These checks run every frame in this state but
						// only write when the score beats the stored value, so frames after the
						// first write nothing new.
						if (Profile.my_score < CamFollow.seconds) {
							Profile.my_score = CamFollow.seconds;
							PlayerPrefs.SetFloat ("mytop", Profile.my_score);
						}
						if (CamFollow.top_score < CamFollow.seconds) {
							CamFollow.top_score = CamFollow.seconds;
							CamFollow.top_name = Profile.name;
							PlayerPrefs.SetFloat ("top", CamFollow.top_score);
							PlayerPrefs.SetString ("top_name", CamFollow.top_name);
						}
						// Queued once: this state holds for many frames until the scene changes.
						if (!lastAlertQueued) {
							lastAlertQueued = true;
							Invoke ("lastAlert", 4);
						}
					break;

					// Steps 1 to 3 at count 0 repeat the tool sequence using the fourth wound's
					// objects, band4 and wound4.
					case 1:
						hand1.SetActive(false);
						hand2.SetActive(false);
						hand3.SetActive(false);
						hand4.SetActive(false);

						cam1.SetActive(false);
						cam2.SetActive(false);
						cam3.SetActive(false);
						cam4.SetActive(false);

						bottle.GetComponent<Button> ().interactable = true;

						GameObject.Find ("Panel_Main").GetComponent<Animator> ().runtimeAnimatorController = wound4;
						GameObject.Find ("Panel_Main").GetComponent<Animator> ().speed = 1;
					break;

					case 2:
						hand1.SetActive(false);
						hand2.SetActive(false);
						hand3.SetActive(false);
						hand4.SetActive(false);

						cam1.SetActive(false);
						cam2.SetActive(false);
						cam3.SetActive(false);
						cam4.SetActive(false);

						bottle.GetComponent<Button> ().interactable = false;
						towl.GetComponent<Button> ().interactable = true;
						great.SetActive (true);

					break;

					case 3:
						hand1.SetActive(false);
						hand2.SetActive(false);
						hand3.SetActive(false);
						hand4.SetActive(false);

						cam1.SetActive(false);
						cam2.SetActive(false);
						cam3.SetActive(false);
						cam4.SetActive(false);

						towl.GetComponent<Button> ().interactable = false;
						band4.GetComponent<Button> ().interactable = true;

						fantasy.SetActive (true);
						

					break;
				
				}
			break;
		// Count 1 is the last open wound: hand4 and cam4 point at it, and its band is band4.
		case 1: gameObject.GetComponent<Image>().sprite = face1;
				switch(substatus) {
				case 0:
					// Step 0 shows only this wound's hand and cam and disables every tool; because
					// DragScript also refuses drags, nothing moves until subTo1.
					hand4.SetActive(true);
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);

					cam4.SetActive(true);
					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);

					bottle.GetComponent<Button> ().interactable = false;
					towl.GetComponent<Button> ().interactable = false;
					band1.GetComponent<Button> ().interactable = false;
					band2.GetComponent<Button> ().interactable = false;
					band3.GetComponent<Button> ().interactable = false;
					band4.GetComponent<Button> ().interactable = false;

					// Step 0 keeps the controller of the wound just bandaged at speed -2, and step
					// 1 loads the next one at speed 1: count 3 uses wound1 then wound2, count 2
					// uses wound2 then wound3, and count 1 uses wound3 then wound4.
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().runtimeAnimatorController = wound3;
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().speed = -2;
					great.SetActive (false);
					fantasy.SetActive (false);

					break;

				// Step 1 hides the hints, enables the bottle, starts this wound's controller and
				// hides the salve from the previous bandage.
				case 1:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					bottle.GetComponent<Button> ().interactable = true;

					GameObject.Find ("Panel_Main").GetComponent<Animator> ().runtimeAnimatorController = wound4;
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().speed = 1;
					salve.SetActive (false);
					break;

				// After the bottle drop, the bottle is disabled, the towel enabled and great
				// shown; great stays until a step-0 branch hides it.
				case 2:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					bottle.GetComponent<Button> ().interactable = false;
					towl.GetComponent<Button> ().interactable = true;		
					great.SetActive (true);
					break;

				// After the towel drop, the towel is disabled and this wound's band enabled, and
				// fantasy is shown.
				case 3:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					towl.GetComponent<Button> ().interactable = false;
					band4.GetComponent<Button> ().interactable = true;
					fantasy.SetActive (true);
					break;

				}
				break;
		// Count 2 uses hand3, cam3 and band3; in every branch the index is 5 minus the count.
		case 2: gameObject.GetComponent<Image>().sprite = face2;
				switch(substatus) {
				case 0:
					hand4.SetActive(false);
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(true);

					cam4.SetActive(false);
					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(true);

					bottle.GetComponent<Button> ().interactable = false;
					towl.GetComponent<Button> ().interactable = false;
					band1.GetComponent<Button> ().interactable = false;
					band2.GetComponent<Button> ().interactable = false;
					band3.GetComponent<Button> ().interactable = false;
					band4.GetComponent<Button> ().interactable = false;
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().runtimeAnimatorController = wound2;
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().speed = -2;
					great.SetActive (false);
					fantasy.SetActive (false);

					break;

				case 1:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					bottle.GetComponent<Button> ().interactable = true;

					// Count 2's step 1 loads wound3, the third wound's controller.
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().runtimeAnimatorController = wound3;
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().speed = 1;
					salve.SetActive (false);
					break;

				case 2:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					bottle.GetComponent<Button> ().interactable = false;
					towl.GetComponent<Button> ().interactable = true;	
					great.SetActive (true);
					break;

				case 3:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					towl.GetComponent<Button> ().interactable = false;
					band3.GetComponent<Button> ().interactable = true;
					fantasy.SetActive (true);
					break;
				}
				break;
		// Count 3 is the second wound: hand2, cam2 and band2.
		case 3: gameObject.GetComponent<Image>().sprite = face3;
				switch(substatus) {
				case 0:
					hand4.SetActive(false);
					hand1.SetActive(false);
					hand2.SetActive(true);
					hand3.SetActive(false);

					cam4.SetActive(false);
					cam1.SetActive(false);
					cam2.SetActive(true);
					cam3.SetActive(false);

					bottle.GetComponent<Button> ().interactable = false;
					towl.GetComponent<Button> ().interactable = false;

					band1.GetComponent<Button> ().interactable = false;
					band2.GetComponent<Button> ().interactable = false;
					band3.GetComponent<Button> ().interactable = false;
					band4.GetComponent<Button> ().interactable = false;

					// wound1 is the controller left from the first wound, now set to speed -2.
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().runtimeAnimatorController = wound1;
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().speed = -2;
					great.SetActive (false);
					fantasy.SetActive (false);

					break;

				case 1:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					bottle.GetComponent<Button> ().interactable = true;

					GameObject.Find ("Panel_Main").GetComponent<Animator> ().runtimeAnimatorController = wound2;
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().speed = 1;
					salve.SetActive (false);
					break;

				case 2:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					bottle.GetComponent<Button> ().interactable = false;
					towl.GetComponent<Button> ().interactable = true;
					great.SetActive (true);
					break;

				case 3:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					towl.GetComponent<Button> ().interactable = false;
					band2.GetComponent<Button> ().interactable = true;
					fantasy.SetActive (true);
					break;

				}
			
				break;
		// Count 4 is the first wound of a round, the one Start sets up; its step 0 sets no
		// animator controller or speed.
		case 4: gameObject.GetComponent<Image>().sprite = face4;
				switch(substatus) {
				case 0:
					hand4.SetActive(false);
					hand1.SetActive(true);
					hand2.SetActive(false);
					hand3.SetActive(false);

					cam4.SetActive(false);
					cam1.SetActive(true);
					cam2.SetActive(false);
					cam3.SetActive(false);

					bottle.GetComponent<Button> ().interactable = false;
					towl.GetComponent<Button> ().interactable = false;
					band1.GetComponent<Button> ().interactable = false;
					band2.GetComponent<Button> ().interactable = false;
					band3.GetComponent<Button> ().interactable = false;
					band4.GetComponent<Button> ().interactable = false;
					great.SetActive (false);
					fantasy.SetActive (false);

					break;

				case 1:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					bottle.GetComponent<Button> ().interactable = true;
					salve.SetActive (false);

					// Unlike the other step-1 branches, this one sets no speed, so Panel_Main
					// keeps its current speed.
					GameObject.Find ("Panel_Main").GetComponent<Animator> ().runtimeAnimatorController = wound1;
					break;

				case 2:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					bottle.GetComponent<Button> ().interactable = false;
					towl.GetComponent<Button> ().interactable = true;		
					great.SetActive (true);
					break;

				case 3:
					hand1.SetActive(false);
					hand2.SetActive(false);
					hand3.SetActive(false);
					hand4.SetActive(false);

					cam1.SetActive(false);
					cam2.SetActive(false);
					cam3.SetActive(false);
					cam4.SetActive(false);

					towl.GetComponent<Button> ().interactable = false;
					// band1 is the first wound's band; DragScript only lets it drag if its num is
					// 4.
					band1.GetComponent<Button> ().interactable = true;
					fantasy.SetActive (true);
					break;

				}
			
				break;
		
		}

	}
}
