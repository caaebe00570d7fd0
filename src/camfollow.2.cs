/*
 * Moves this object to the player's x and y in each physics step and keeps its own z.
 */
using UnityEngine;

public class camfollow : MonoBehaviour {

    public Transform player;

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
       transform.position = new Vector3(player.position.x,player.position.y,transform.position.z);
	}
}
