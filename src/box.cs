using UnityEngine;

/// <summary>
/// Plays the landing sound from the second ground contact onward, so the first landing after
/// spawning is silent.
/// </summary>
public class Box : MonoBehaviour {
    public GameObject boxsound;
    private int hitCount;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update () {
		
	}
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "ground")
        {
            hitCount++;
            if (hitCount > 1)
            {
                boxsound.GetComponent<AudioSource>().Play();
                

            }
        }

    }
}
