/*
 * Controls the runner's player: each frame it scales gravity by CamFollow.seconds, clamps x
 * between startPoint and endPoint, and steps the player 0.05 per frame while a move flag is set
 * and no jump is active. UI callbacks set the move and jump flags, swap the Animator controller
 * for each state, and start iTween tweens for small and large jumps. Hitting an "Obstacle" runs
 * the crash sequence, which stops the scrolling scenery and, depending on TouchScript.numWounds,
 * reloads the saved level or shows the score alert and loads "Band". CountStart.freezGame pauses
 * input and animation, and CamFollow.crashed stops landings from resetting the jump state.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunSprite : MonoBehaviour {

	public GameObject player;
	bool backward = false;
	bool forward = false;
	bool jump = false;

	float oriY;

	public Sprite dead;


	bool crash;

	/// <summary>
	/// 0 means grounded, 1 means one small jump has started, and 2 means a large jump or a crash,
	/// which blocks further jumps until a "Land" collision.
	/// </summary>
	int jumpStatus = 0;
	
	public GameObject standPlayer;

	int jumpCount = 0;

	public GameObject alert;

	public float startPoint = -6.3f;
	public float endPoint = 6.4f;

	public RuntimeAnimatorController run;
	public RuntimeAnimatorController fart;
	public RuntimeAnimatorController largejump;
	public RuntimeAnimatorController smalljump;
	public RuntimeAnimatorController deadAnim;

	// Use this for initialization
	void Start () {
		GameObject.Find ("Player").GetComponent<Animator> ().SetBool ("RunState", true);
		// This drives the Animator on the object named "Player", which is separate from this
		// object's own Animator used below.
		GameObject.Find ("Player").GetComponent<Animator> ().speed = 100;
        
        
		// This is the baseline height that both jump heights are added to.
		oriY = player.transform.position.y;
        gameObject.GetComponent<Animator> ().speed = 1;
        jumpStatus = 0;

		jumpCount = 0;

		standPlayer.SetActive (false);

		GameObject.Find ("JumpCount").GetComponent <Text> ().text = "Jump: 0";

		alert.SetActive (false);

	}
	
	void OnCollisionEnter2D(Collision2D collision) {
		if (CountStart.freezGame){
			return;
		}

		Collider2D coll = collision.collider;
		if (coll.tag == "Obstacle"){
			// Disabling the obstacle's collider stops it from hitting the player again, and the
			// crash flag in Crash also guards against a repeat.
			coll.enabled = false;

			CamFollow.crashed = true;
			Crash ();
			// Setting this to 2 makes Jump return early for the rest of the crash.
			jumpStatus = 2;
		}
				
		if (coll.tag == "Land"){
			// While crashed, landing leaves the death animation and the jumpStatus of 2 in place.
			if (CamFollow.crashed) {
				return;
			}

			jumpStatus = 0;
			Idle ();
			gameObject.GetComponent<Animator> ().speed = 1;

		}

	}

	void RePlay(){
		
		crash = false;

		
		Face.PlasterMe = true;
		// Reloads whichever scene name is stored under the "level" key.
		Application.LoadLevel (PlayerPrefs.GetString ("level"));
	}

	void Crash(){
		
		// This guard runs the crash sequence only once, even if several obstacles are hit.
		if (crash) {
			return;
		}

		Invoke ("StopMove", .5f);

        crash = true;

		jumpCount--;


		GameObject.Find ("Player").GetComponent<Animator> ().runtimeAnimatorController = deadAnim;
		GameObject.Find ("Player").GetComponent<Animator> ().speed = 1f;

		// With fewer than 3 wounds, the level restarts 4 s after the crash; otherwise the alert
		// appears at 2 s and "Band" loads at 4 s.
		if (TouchScript.numWounds < 3) {
			Invoke ("RePlay", 4f);
		} else {
			Face.PlasterMe = false;
			Invoke ("gotoBathRoom", 4);
			Invoke("ShowAlert",2);
		}

	}

	void Stand(){
		Face.PlasterMe = true;
		Application.LoadLevel ("Band");
	}

 
	void ShowAlert(){
		alert.SetActive(true);

		Debug.Log ("Final score: " + Mathf.Floor (CamFollow.seconds).ToString ());

		GameObject.Find ("Alert_Score").GetComponent <Text> ().text = "Poäng: " + Mathf.Floor (CamFollow.seconds).ToString ();
	}

	public void gotoBathRoom(){
		Face.PlasterMe = true;
		Application.LoadLevel ("Band");
	}

	public void continueGame(){
		// TouchScript clamps numWounds to 4, so this branch runs only when numWounds is exactly 4.
		if (TouchScript.numWounds > 3) {
			Face.PlasterMe = false;
			TouchScript.numWounds = 0;
			Application.LoadLevel ("Menu");
		} else {
			Face.PlasterMe = true;
			RePlay();	
		}
	}

	void StopMove(){
		GameObject.Find ("Cloud1").GetComponent<MoveScript> ().speed = 0f;
		GameObject.Find ("Cloud2").GetComponent<MoveScript> ().speed = 0f;
		GameObject.Find ("Cloud3").GetComponent<MoveScript> ().speed = 0f;
		GameObject.Find ("Cloud4").GetComponent<MoveScript> ().speed = 0f;
		GameObject.Find ("Ground").GetComponent<MoveScript> ().speed = 0f;
		GameObject.Find ("Houses").GetComponent<MoveScript> ().speed = 0f;
		GameObject.Find ("Road").GetComponent<MoveScript> ().speed = 0f;
	}

	// Update is called once per frame
	void Update () {
		// Gravity grows stronger with elapsed time; for example, at seconds = 500 it becomes -9.8
		// - 0.1 = -9.9.
		Physics2D.gravity = new Vector2(0f, -9.8f - CamFollow.seconds / 5000f) ;


		if (CountStart.freezGame) {
			gameObject.GetComponent<Animator> ().enabled = false;
		} else {
			gameObject.GetComponent<Animator> ().enabled = true;
		}
		

		// Clamping is skipped after a crash, so the player can leave the bounds during the death
		// animation.
		if (player.transform.position.x < startPoint && !crash) {
			player.transform.position = new Vector3 (startPoint, player.transform.position.y,  player.transform.position.z);		
		}
		if (player.transform.position.x > endPoint && !crash) {
			player.transform.position = new Vector3 (endPoint, player.transform.position.y, player.transform.position.z);
		}



		
		// Walking only happens while not jumping, because horizontal motion during a jump is
		// handled by the tween.
		if (forward && !jump) {
			player.transform.position = new Vector3 (player.transform.position.x + 0.05f , player.transform.position.y, player.transform.position.z);
		}
		if (backward && !jump) {
			player.transform.position = new Vector3 (player.transform.position.x - 0.05f, player.transform.position.y, player.transform.position.z);
		}


		if (crash) {
		}

	}

	public void pressControl(){
		
	}

	public void MoveForward(){
		if (CountStart.freezGame) {
			return;
		}

		if (crash) {
			return;
		}
		print ("--------");
		 
        forward = true;
        backward = false;

		gameObject.GetComponent<Animator> ().runtimeAnimatorController = fart;
		gameObject.GetComponent<Animator> ().speed = 2;
		
	}
	
	public void MoveBackward(){
		if (CountStart.freezGame) {
			return;
		}
		if (crash) {
			return;
		}
        forward = false;
        backward = true;

		gameObject.GetComponent<Animator> ().runtimeAnimatorController = fart;
		// A negative speed plays the movement animation backwards.
		gameObject.GetComponent<Animator> ().speed = -1;

	}
	
	public void Idle(){
        // The move flags are cleared even after a crash, but the death controller is kept.
        forward = false;
        backward = false;
		if (crash) {
			return;
		}

		gameObject.GetComponent<Animator> ().runtimeAnimatorController = run;
		gameObject.GetComponent<Animator> ().speed = 1;
	}
	
	public void Jump(){
		if (CountStart.freezGame) {
			return;
		}
		if (crash || jumpStatus == 2) {
			return;
		}



				
		
		// A second Jump call while still in the air and standing still turns the jump into a
		// 3.5-unit jump. Because jumpStatus becomes 2 first, the small-jump block below is
		// skipped.
		if (jump && ! backward && ! forward && jumpStatus == 1) {
			jumpStatus = 2;
            // The tween time shrinks with the score; for example, at seconds = 10000 it is 0.2 -
            // 0.1 = 0.1 s.
            iTween.MoveTo(player, iTween.Hash("y", oriY + 3.5f, "time", .2f - CamFollow.seconds/ 100000f));
			gameObject.GetComponent<Animator> ().runtimeAnimatorController = largejump;
			gameObject.GetComponent<Animator>().speed = 1;
		}
		jump = true;
		
        // A small jump starts only when no iTween tween is running and the player is grounded.
        if (iTween.Count() == 0 && jumpStatus == 0)
        {
            gameObject.GetComponent<Animator> ().runtimeAnimatorController = smalljump;
			gameObject.GetComponent<Animator> ().speed = 1;
            if (jump && !backward && !forward)
            {
                iTween.MoveTo(player, iTween.Hash("y", oriY + 1.5f, "time", .2f - CamFollow.seconds/ 100000f));
            }

            if (jump && backward && !forward)
            {
                // If a 1-unit step back would cross startPoint, the jump stays vertical. For
                // example, at x = -5.8 the target of -6.8 is below -6.3, so x does not move.
                if ((player.transform.position.x - 1) < startPoint)
                {
                    iTween.MoveTo(player, iTween.Hash("y", oriY + 1.5f, "time",  .2f - CamFollow.seconds/ 100000f));
                }
                else
                {
                    iTween.MoveTo(player, iTween.Hash("y", oriY + 1.5f, "x", player.transform.position.x - 1, "time",  .2f - CamFollow.seconds/ 100000f));
                }

            }


            if (jump && !backward && forward)
            {
                if ((player.transform.position.x + 1) > endPoint)
                {
                    iTween.MoveTo(player, iTween.Hash("y", oriY + 1.5f, "time",  .2f - CamFollow.seconds/ 100000f));
                }
                else
                {
                    iTween.MoveTo(player, iTween.Hash("y", oriY + 1.5f, "x", player.transform.position.x + 1, "time",  .2f - CamFollow.seconds/ 100000f));
                }

            }
           



            // Even with no delay, Invoke sets jumpStatus to 1 on a later frame rather than
            // immediately.
            Invoke("JumpStatus2", 0f);

        }

	}

	public void JumpStatus2(){
        jumpStatus = 1;
	}

    public void UnJump()
    {
        // The jump flag clears one second after release, which re-enables walking and the
        // large-jump check.
        Invoke("UnJump1", 1f);
        Invoke("UnJump2", 2f);
	}


	public void UnJump1(){
        jump = false;
	}

	public void UnJump2(){
		
	}

}
