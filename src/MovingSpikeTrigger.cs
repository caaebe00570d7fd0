using UnityEngine;

/// <summary>
/// Resets the moving spike to the checkpoint spike's position when the player enters.
/// </summary>
public class MovingSpikeTrigger : MonoBehaviour {
    public GameObject movingSpike;
    public GameObject checkpointSpike;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            // Only the position is copied. The spike's moving state is not reset here.
            movingSpike.transform.position = checkpointSpike.transform.position;
        }
    }
}
