/*
 * Slides the platform along x at speed units per second and reverses it after time seconds. Player
 * is parented to it while inside its trigger. With StartAndEnd set, it swings between its start
 * and one leg to the right. Without it, every leg after the first lasts twice as long, so it
 * swings to both sides of its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class slidingPlate : MonoBehaviour
{
    public int speed;
    public int time;
    private int oldTime;
    private bool goRight;
    public bool StartAndEnd;
    private bool Looped;
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {  
        //OldTime is for holding the old variable of time and StartAndEnd is for deciding if the platform go left and rechead its positon again or not
        oldTime = time;
        goRight = true;
        Looped = false;
    }

    void Update()
    {
        if (goRight == true)
        {
            if (Looped == false)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + speed * Time.deltaTime, gameObject.transform.position.y, gameObject.transform.position.z);
                // A new slideRight starts every frame. The first one to finish flips goRight, and
                // its StopAllCoroutines cancels the rest, so each leg ends once.
                StartCoroutine(slideRight());
            }
            else if (Looped == true)
            { 
                // The finishing coroutine resets time to oldTime, so this check doubles time once
                // per leg.
                if(time == oldTime){ 
                    time *= 2;
                }
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + speed * Time.deltaTime, gameObject.transform.position.y, gameObject.transform.position.z);
                StartCoroutine(slideRight());
            }
        }else if(goRight == false)
        {
            if(StartAndEnd == true)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + -speed * Time.deltaTime, gameObject.transform.position.y, gameObject.transform.position.z);
                StartCoroutine(slideLeft());
            }

            else if(StartAndEnd == false)
            {
                // With speed 2 and time 3, the first leg moves 6 right and every later leg moves
                // 12, so the plate swings between 6 left and 6 right of its start.
                if(time == oldTime){
                    time *= 2;
                }
                
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + -speed * Time.deltaTime, gameObject.transform.position.y, gameObject.transform.position.z);
                StartCoroutine(slideLeft());
                // Looped is set only on this path, so the doubled right leg runs only when
                // StartAndEnd is false.
                Looped = true;
            }
        }
    }

    IEnumerator slideRight(){
        yield return new WaitForSeconds(time);
        time = oldTime;
        goRight = false;
        StopAllCoroutines();
    }

    IEnumerator slideLeft(){
        yield return new WaitForSeconds(time);
        goRight = true;
        time = oldTime;
        StopAllCoroutines();
    }

    void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject == Player){
            // Parenting carries Player along with the plate; clearing the parent on exit releases
            // it.
            Player.transform.parent = gameObject.transform;
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        if(other.gameObject == Player){
            Player.transform.parent = null;
        }
    }
}
