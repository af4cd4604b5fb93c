/*
 * Hides three splash objects on a timer: the first after 3 seconds, the second after 6, all three
 * after 10.
 */
using UnityEngine;

public class IntroSplash : MonoBehaviour {
	public GameObject dis1;
	public GameObject dis2;
	public GameObject dis3;
	public static bool startAlready;
	// Use this for initialization
	void Start () {
		// The static flag outlives scene reloads, so later runs hide everything at once.
		if(!startAlready){
			startAlready = true;
		}
		else{
			NextScene();
		}
		Invoke("disable1", 3);
		Invoke("disable2", 6);
		Invoke("NextScene", 10);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void disable1(){
		dis1.SetActive(false);
	}
	
	void disable2(){
		dis2.SetActive(false);
	}
	
	void NextScene(){
		dis1.SetActive(false);
		dis2.SetActive(false);
		dis3.SetActive(false);
	}
}
