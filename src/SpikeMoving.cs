using UnityEngine;

/// <summary>
/// Spike that starts sliding right at 3 units per second once the player touches it. It never
/// stops.
/// </summary>
public class SpikeMoving : MonoBehaviour {

    private int moving;
	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        if(moving == 1)
        {
            transform.position = new Vector3(transform.position.x + 3 * Time.deltaTime, transform.position.y , transform.position.z);
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("Player"))
        {
            // Stays set, so the spike keeps moving after the player leaves.
            moving = 1;
        }

    }
}
