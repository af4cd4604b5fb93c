using UnityEngine;

/// <summary>
/// When the sibling MoveScript's iteration counter increases, each obstacle's ObstacleActivator is
/// told the new iteration.
/// </summary>
public class ShowObstacles : MonoBehaviour
{
    public GameObject[] obstacles;
    private MoveScript level;
    private int lastKnownIteration;

    // Use this for initialization
    void Start ()
    {
        level = gameObject.GetComponent<MoveScript>();
        lastKnownIteration =0;
    }

    // Update is called once per frame
    void Update ()
    {
        if (level.iteration > lastKnownIteration)
        {
	        RefreshObstacles();
        }

	    // This is updated on every frame, so a drop in iteration triggers nothing, but the next
	    // increase after the drop triggers a refresh again.
	    lastKnownIteration = level.iteration;

    }

    public void RefreshObstacles()
    {
        for (int i = 0; i < obstacles.Length; i++)
        {
            GameObject obstacle = obstacles[i];
            // Empty slots and obstacles without an ObstacleActivator are skipped.
            if (obstacle != null)
            {
                ObstacleActivator activator = obstacle.GetComponent<ObstacleActivator>();
                if (activator != null)
                {
                    activator.NewIterationStarted(level.iteration);
                }
            } 
        }
    }
}
