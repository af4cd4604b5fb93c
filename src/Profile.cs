/*
 * Player profile panel: loads the saved name and scores into statics shared with CamFollow,
 * refreshes the score labels every frame, and shows the name window until a non-empty name is
 * saved.
 */
using UnityEngine;

using UnityEngine.UI;

public class Profile : MonoBehaviour {
	private static string _name;
	private static int NameLength = 12;
	public static float my_score;
	public GameObject window;
	public InputField nameField;
	public Text alert;
	public Text score;
	public Text myscore;
	 
	
	public static string name{
		get{
			return _name;
		}

		set{
			_name = value;

			// Longer names are cut to their first NameLength (12) characters.
			if (_name.Length > NameLength)
			{
				_name = _name.Substring(0, NameLength);
			}

		}
	}
	
	
	// Use this for initialization
	void Start () {
		name = PlayerPrefs.GetString("name");
		my_score = PlayerPrefs.GetFloat("mytop");
		CamFollow.top_score = PlayerPrefs.GetFloat("top");
		CamFollow.top_name = PlayerPrefs.GetString("top_name");

		if(CamFollow.top_name == string.Empty){
			CamFollow.top_name = name;
		}

		if(name == string.Empty){
			window.SetActive(true);
		}
		else{
			window.SetActive(false);
		}
	}
	
	void Update () {
		// While no top score exists, the displayed record holder follows the current player name.
		if(CamFollow.top_score == 0){
			CamFollow.top_name = name;
		}
		score.text = "High Score: \n " + CamFollow.top_name + "\n"+ Mathf.FloorToInt(CamFollow.top_score);
		myscore.text = "Score: \n " + name + "\n"+ Mathf.FloorToInt(my_score);

		// GetKey is true every frame Return is held, so EnterName may run repeatedly.
		if(Input.GetKey(KeyCode.Return)){
			EnterName();
		}
	}
	
	public void EnterName(){
		// Empty input is ignored; a saved name closes the window after 2 seconds.
		if(nameField.text != string.Empty){
			name = nameField.text;
			PlayerPrefs.SetString("name", name);
			alert.text = "Spelarnamn är ändrat!";
			Invoke("CloseWin", 2);
		}
	}

	public void InputName(){
		nameField.text = name;
		window.SetActive(true);
		alert.text = string.Empty;
	}

	public void CloseWin(){
		window.SetActive(false);
	}
}
