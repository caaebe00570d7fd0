/*
 * Lever trigger: while the player is inside it, pressing P plays the lever animation. After 0.3 s
 * the gate animation plays, and after 1 s more scene 1 loads. The stage then increments, TimeCount
 * is stored as TimeEndStage, and the Soundtrack flag is set to 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class endstate : MonoBehaviour
{
    public GameObject theplayer;
    public bool check = false;

    private Animator Levering;
    public Animator Gate;

    public static gamemaster gamemaster;
    // Start is called before the first frame update
    void Start()
    {
        Levering = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        loadnext();
    }
    public void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject == theplayer)
        {
            check = true;
        }
    }

    public void OnTriggerExit2D(Collider2D col)
    {
        // Any collider leaving clears check, not only the player.
        check = false;
    }

    public void loadnext()
    {
        if (check == true && Input.GetKeyDown("p"))
        {
            Levering.SetTrigger("PullLever");
            StartCoroutine(Pulling());
        }
    }

    IEnumerator Pulling()
    {
        yield return new WaitForSeconds(0.3f);
        Gate.SetTrigger("leverPulled");
        yield return new WaitForSeconds(1f);
        // The statements after the load still run before the scene switches.
        SceneManager.LoadScene(1);
        gamemaster.stage++;
        movement.TimeEndStage = movement.TimeCount;
        Soundtrack.isPlayingSound = 3;
    }
}
