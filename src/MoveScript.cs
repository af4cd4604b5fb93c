/*
 * Scrolls this object left each frame, jumping forward by endPos minus startPos whenever it passes
 * startPos and counting those wraps in iteration; the game freeze flag stops all movement.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {
	// Use this for initialization
	public float speed;
	public float startPos;
	public float endPos;
	public float movePos;
	public int iteration;
	private float timed;
	private float oriSpeed;
	void Start ()
	{
		if(Face.PlasterMe){
			speed *=1.1f;
		}
		// Speed 10 with no plaster and 2 wounds gives 10 × 1.10 = 11.
		speed = speed *(1+(0.05f*TouchScript.numWounds));
		oriSpeed = speed;
		iteration = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(CountStart.freezGame){
			return;
		}
		movePos = gameObject.transform.position.x - speed*Time.deltaTime;
		if (movePos < startPos)
		{
			movePos = movePos + (endPos - startPos);
			iteration++;
		}
		timed+=Time.deltaTime;
		// Adds 10% of the boosted starting speed every 10 seconds, so growth is linear, not
		// compounding.
		if(timed>10){
			timed-=10;
			speed+=oriSpeed*0.1f;
		}
		gameObject.transform.position = new Vector3(movePos, gameObject.transform.position.y, gameObject.transform.position.z);
	}
}
