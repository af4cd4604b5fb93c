using UnityEngine;

public class ShowStick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called at the end of the wound animation: adds one wound, then removes this object.
	/// </summary>
	public void afterAnim(){
		TouchScript.numWounds ++;
		Destroy (this.gameObject);
	}
}
