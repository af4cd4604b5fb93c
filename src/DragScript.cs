/*
 * Drags a UI item with the pointer or first touch, placing it at its start position plus the
 * pointer's movement since OnDragBegin, and snaps it back on DragUp. Blood reads startPos to
 * return tools after a drop.
 */
using UnityEngine;

public class DragScript : MonoBehaviour {
	public Vector3 startPos;
	Vector3 curPos;
	Vector2 touchStart;
	Vector2 touchPos;
	public GameObject bandText;
	public int num;

	// Use this for initialization
	void Start () {
		startPos = gameObject.transform.position;
		bandText.SetActive (false);
	}

	public void OnDragBegin(){
		if (Input.touchCount==0)
			touchStart = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);
		else
		{
			Touch touch = Input.GetTouch(0);
			touchStart = new Vector2 (touch.position.x,touch.position.y);
		}
	}

	public void Press1(){
	}
	public void Press2(){
	}
	public void Press3(){
	}
	public void Press4(){
	}


	public void Drag(){

		// Nothing drags while Face.substatus is 0, and a Band only drags when its num equals
		// TouchScript.numWounds.
		if (GameObject.Find ("Face").GetComponent<Face> ().substatus == 0) return;



		if (TouchScript.numWounds != num && gameObject.name == "Band") return;
		if (Input.touchCount==0)
			touchPos = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);
		else
		{
			Touch touch = Input.GetTouch(0);

			// Only Moved updates touchPos; other phases reuse the last position.
			switch (touch.phase)
			{
				case TouchPhase.Moved:
					touchPos = new Vector2 (touch.position.x,touch.position.y);

				break;

			}
		}



		gameObject.transform.position = new Vector3(startPos.x + (touchPos.x - touchStart.x),
			startPos.y + (touchPos.y - touchStart.y),
											gameObject.transform.position.z);
		
	}

	public void DragUp(){
		gameObject.transform.position = startPos;
	}



}
