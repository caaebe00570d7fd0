/*
 * Lets the player pull a lever with the P key while standing in its trigger: the lever animation
 * fires, then after 0.3 seconds the gate sound and animation play, and one second later the player
 * is moved to the warp portal's x and y at z 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lever : MonoBehaviour
{
    public Transform warpportal;
    public GameObject theplayer;
    /// <summary>
    /// True while the player overlaps the trigger; any collider leaving clears it.
    /// </summary>
    bool check;
    Animator Levering; 
    public Animator Gate;

    void Update()
    {
        Levering = gameObject.GetComponent<Animator>();
        warptonextroom();
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject == theplayer)
        {
            check = true;
        }
    }
    public void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject == theplayer)
        {
            check = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        check = false;
    }
    public void warptonextroom()
    {
        if (check == true)
        {
            if (Input.GetKeyDown("p"))
            {
                Levering.SetTrigger("PullLever");
                StartCoroutine(Pulling());
            }
        }
    }
    IEnumerator Pulling()
    {
       
        yield return new WaitForSeconds(0.3f);
               
        Gate.GetComponentInParent<AudioSource>().Play();
        Gate.SetTrigger("leverPulled");
        yield return new WaitForSeconds(1f);
        theplayer.transform.position = new Vector3(warpportal.transform.position.x, warpportal.transform.position.y, 0f);

    }
}
