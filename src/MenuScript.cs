/*
 * Main menu handlers: restore the sound toggle from saved preferences, map each vehicle button to
 * a scene, and route scene changes through a loading screen whose LoadLevel component receives the
 * target name. Sound_On is static, so other scripts can read it after the menu is gone.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	public static bool Sound_On;
	public Sprite SoundOn;
	public Sprite SoundOff;
	public Sprite _IOS;
	public Sprite _And;
	public GameObject LoadingScreen;
	// Use this for initialization
	void Start () {
		LoadingScreen.SetActive(false);
		// A missing "Sound" key reads as 0, so sound starts off until toggled.
		if(PlayerPrefs.GetInt("Sound") == 0){
			Sound_On = false;
			GameObject.Find("Sound").GetComponent<UnityEngine.UI.Image>().sprite = SoundOff;
		}
		else{
			Sound_On = true;
			GameObject.Find("Sound").GetComponent<UnityEngine.UI.Image>().sprite = SoundOn;
		}
		GameObject.Find("LeaderBoard").GetComponent<UnityEngine.UI.Image>().sprite = _And;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SkateBoard()
	{
		LoadLevel("Main");
	}

	public void Shoes()
	{
		LoadLevel("Main1");
	}

	public void Bike()
	{
		LoadLevel("Main2");
	}

	public void Movie()
	{
		Application.OpenURL("http://youtu.be/c7smAUGBPBM");
	}

	public void GoToMenu()
	{
		Application.LoadLevel("Menu");
	}
	
	public void gotoSite()
	{
	}

	
	public void soundChange(){
		if(Sound_On == false){
			Sound_On = true;
			// Sprites come from the MenuScript on the object named "Menu" rather than this
			// instance, so that object must exist.
			GameObject.Find("Sound").GetComponent<UnityEngine.UI.Image>().sprite = GameObject.Find("Menu").GetComponent<MenuScript>().SoundOn;
			PlayerPrefs.SetInt("Sound", 1);
		}
		else{
			Sound_On = false;
		GameObject.Find("Sound").GetComponent<UnityEngine.UI.Image>().sprite = GameObject.Find("Menu").GetComponent<MenuScript>().SoundOff;
		PlayerPrefs.SetInt("Sound", 0);
		}
	}
	
	public void showLeader(){
		Prime31.PlayGameServices.submitScore("YOUR_LEADERBOARD_ID",(long) CamFollow.top_score);
		Prime31.PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID");
	}

	void LoadLevel(string aLevel){
		// Resets the shared CamFollow timer before showing the loading screen; the scene itself
		// loads only when its LoadLevel.Load is invoked.
		CamFollow.seconds = 0;
		LoadingScreen.SetActive(true);
		LoadingScreen.GetComponent<LoadLevel>().level = aLevel;
	}
}
