/*
 * Tracks one wound's cleaning stage by counting blood_status down from 3 to 0, and shows the
 * sprite for that stage each frame. Dropping the tools on it in order (Bottle at 3, Taul at 2,
 * Band at 1) advances the stage, plays the water animation, moves Face.substatus to the next step
 * and adds to the shared score. A drop out of that order is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blood : MonoBehaviour {
	public int blood_status;
	public GameObject water;

	public Sprite blood1;
	public Sprite blood2;
	public Sprite blood3;

	// Use this for initialization
	void Start () {
		blood_status = 3;
	}
	
	// Update is called once per frame
	void Update () {
		// Stage 0 sets no sprite, so the band sprite copied in on the final drop stays shown.
		switch (blood_status) {
			case 0:
			break;
			case 1:
				gameObject.GetComponent<Image>().sprite = blood1;
				break;
			case 2:
				gameObject.GetComponent<Image>().sprite = blood2;
				break;
			case 3:
				gameObject.GetComponent<Image>().sprite = blood3;
				break;
			}

	}


	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name == "Bottle" && blood_status == 3) {
			water.GetComponent<Animator> ().Play ("");
			blood_status = 2;
			coll.transform.position = coll.gameObject.GetComponent<DragScript> ().startPos;
			GameObject.Find ("Face").GetComponent<Face> ().subTo2 ();
			CamFollow.seconds += 100;

		}
		if (coll.gameObject.name == "Taul" && blood_status == 2) {
			water.GetComponent<Animator> ().Play ("");
			blood_status = 1;
			coll.transform.position = coll.gameObject.GetComponent<DragScript> ().startPos;
			GameObject.Find ("Face").GetComponent<Face> ().subTo3 ();
			CamFollow.seconds += 100;
		}
		if (coll.gameObject.name == "Band" && blood_status == 1) {
			water.GetComponent<Animator> ().Play ("");
			blood_status = 0;
			coll.gameObject.transform.position = gameObject.transform.position;
			coll.gameObject.SetActive (false);
			gameObject.SetActive (true);
			gameObject.GetComponent<Image> ().sprite = coll.gameObject.GetComponent<Image> ().sprite;
			// Halves the width and quarters the height, e.g. scale (1,1,1) becomes (0.5,0.25,1).
			gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x/2,gameObject.transform.localScale.y/4,gameObject.transform.localScale.z);
			TouchScript.numWounds--;
			GameObject.Find ("Face").GetComponent<Face> ().subTo0 ();
			GameObject.Find ("Face").GetComponent<Face> ().salve.SetActive (true);
			CamFollow.seconds += 200;
		}
	}


}
