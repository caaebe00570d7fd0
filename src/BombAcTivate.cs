using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Final sequence: hides the player and both canvases, cycles b1 to b3, stores the time score, then
/// loads scene 9.
/// </summary>
public class BombAcTivate : MonoBehaviour
{
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    private GameObject Canvas;
    private GameObject Canvas2;
    private GameObject Player;

    public static float NewScore;
    int blinkStep;

    public static gamemaster gamemaster;
    
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
        Canvas = GameObject.Find("Canvas");
        Canvas2 = GameObject.Find("Canvas1");
        // Both canvas names must exist in the scene, or Find returns null and Start fails here.
        Player.active = false;
        Canvas.active = false;
        Canvas2.active = false;
        StartCoroutine(wait());
        StartCoroutine(waitToChangeScene());
    }

    // Update is called once per frame
    void Update()
    {
        // blinkStep steps 1 to 3 every 0.5 s after a first 1 s delay; at 4 it resets to 0 and
        // restarts the cycle, so b1 to b3 blink in a loop.
        if (blinkStep == 1)
        {
            b1.active = true;
            b2.active = false;
            b3.active = false;
        }

        if (blinkStep == 2)
        {
            b2.active = true;
            b1.active = false;
            b3.active = false;
        }

        if (blinkStep == 3)
        {
            b3.active = true;
            b1.active = false;
            b2.active = false;
        }

        if(blinkStep == 4)
        {
            blinkStep = 0;
            StartCoroutine(wait());
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        blinkStep = 1;
        yield return new WaitForSeconds(0.5f);
        blinkStep = 2;
        yield return new WaitForSeconds(0.5f);
        blinkStep = 3;
        yield return new WaitForSeconds(0.5f);
        blinkStep = 4;
    }

	IEnumerator waitToChangeScene () {
		// Reads the time once at the start, before the 4.1 s wait, so the waiting does not count
		// toward the score.
		NewScore = movement.TimeCount;
		yield return new WaitForSeconds(0.1f);
		// The new time is kept if it is lower than any of the five stored scores; a lower time
		// counts as better. A slower run leaves 9999, so the last run's time is not placed again.
		if(NewScore < ScoreBoard.oldscore1 || NewScore < ScoreBoard.oldscore2 || NewScore < ScoreBoard.oldscore3 || NewScore < ScoreBoard.oldscore4 || NewScore < ScoreBoard.oldscore5){
			ScoreBoard.oldscore = NewScore;
		}
		else
		{
			ScoreBoard.oldscore = 9999;
		}
		yield return new WaitForSeconds(4f);
		// Statics are set after LoadScene; the load completes at frame end, so the next scene
		// still sees these values.
		SceneManager.LoadScene(9);
		global::gamemaster.stage += 999;
        Soundtrack.isPlayingSound = 3;
        ScoreBoard.CheckingScore = true;
	}
}
