/*
 * Every frame, the Image sprite is set to the one matching TouchScript.numWounds from 0 to 4.
 */
using UnityEngine;

public class Sticker : MonoBehaviour {

	public Sprite stick0;
	public Sprite stick1;
	public Sprite stick2;
	public Sprite stick3;
	public Sprite stick4;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Any other value leaves the current sprite unchanged.
		switch (TouchScript.numWounds) {
			
		case 0:
			gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = stick0;
			break;
		case 1:
			gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = stick1;
			break;
		case 2:
			gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = stick2;
			break;
		case 3:
			gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = stick3;
			break;
		case 4:
			gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = stick4;
			break;
		}
	}
}
