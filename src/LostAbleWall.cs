using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LostAbleWall : MonoBehaviour
{   
    public AudioSource woodBreak;
    // Start is called before the first frame update
    void Start()
    {
       woodBreak = GameObject.Find("Player/sound/WoodBreakSound").GetComponent<AudioSource>(); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any "Player" contact starts a separate timer, so several touches within the second start
    /// several coroutines.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision){
        if (collision.gameObject.tag == "Player")
        {
            //this code will run in 1 second
            StartCoroutine(Losting());
        }
    }

    //Countdown 1 second then play the woodbreak sound then wall will be destroyed
    IEnumerator Losting(){
        // Plays the sound before Destroy; the AudioSource belongs to the player, so it keeps
        // playing after the wall is gone.
        yield return new WaitForSeconds(1f);
        woodBreak.Play();
        Destroy(gameObject);
    }
}
