/*
 * At start, clones this object and tags the clone lostWall, then hides the object found under that
 * tag. When the player enters this trigger, the hidden copy is untagged and shown, and this object
 * is destroyed, leaving the copy in its place.
 */
using UnityEngine;

public class lostWallRegen : MonoBehaviour {

    GameObject lostWallGroup;
    private GameObject lostWallCopy;

    // Use this for initialization
    void Start () {
        lostWallGroup = gameObject;
        Instantiate(lostWallGroup, gameObject.transform.position, Quaternion.identity).tag = "lostWall";

        lostWallCopy = GameObject.FindGameObjectWithTag("lostWall");
        lostWallCopy.active = false;
    }
	
	// Update is called once per frame
	void Update () {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("Player"))
        {
            lostWallCopy.tag = "Untagged";
            lostWallCopy.active = true;
            Destroy(gameObject);
        }
       
    }
}
