/*
 * Runs a start countdown. It freezes play through the static freezGame, then shows 2, 1 and Go! in
 * the Count text 0.3 s apart through chained Invoke calls, and unfreezes and clears the text 0.3 s
 * later.
 */
using UnityEngine;

public class CountStart : MonoBehaviour {
	public static bool freezGame;
	// Use this for initialization
	void Start () {
		freezGame = true;
		Invoke ("showTwo", 0.3f);
	}

	void showTwo() {
		GameObject.Find ("Count").GetComponent<UnityEngine.UI.Text> ().text = "2";
		Invoke ("showOne", 0.3f);
	}
	void showOne() {
		GameObject.Find ("Count").GetComponent<UnityEngine.UI.Text> ().text = "1";
		Invoke ("showStart", 0.3f);
	}
	void showStart() {
		GameObject.Find ("Count").GetComponent<UnityEngine.UI.Text> ().text = "Go!";
		Invoke ("unfreeze", 0.3f);
	}
	void unfreeze() {
		freezGame = false;
		GameObject.Find ("Count").GetComponent<UnityEngine.UI.Text> ().text = "";

	}
}
