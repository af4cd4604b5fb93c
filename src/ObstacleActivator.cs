using UnityEngine;

public class ObstacleActivator : MonoBehaviour {
	public int iterationsBeforeActivate;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// This only switches the object on, never off.
	/// </summary>
	public void NewIterationStarted(int anIteration)
	{
		if (anIteration >= iterationsBeforeActivate)
		{
			gameObject.SetActive(true);
		}
	}
}
