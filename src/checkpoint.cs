/*
 * When the player enters this trigger, stores the checkpoint position, with z forced to 0, on the
 * gamemaster found by the GM tag at Start.
 */
using UnityEngine;

public class checkpoint : MonoBehaviour {
    private gamemaster gm;

    // Use this for initialization
    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GM").GetComponent<gamemaster>();
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            Debug.Log("check");
            gm.lastcheckpoint = new Vector3(transform.position.x, transform.position.y, 0);

        }
    }
}
