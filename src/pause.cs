using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pausing freezes the player by disabling movement and zeroing its velocity, and it leaves
/// Time.timeScale unchanged.
/// </summary>
public class pause : MonoBehaviour
{
    public static bool GameIsPause = false;
    public GameObject pauseMenuUI;
    GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up by the name "Player" once, so resume and stop need that object to exist with
        // movement and Rigidbody2D.
        Player = GameObject.Find("Player");

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPause == true)
            {
                resume();
            }
            else
            {
                stop();
            }
        }
    }

    public void resume()
    {
        movement.TimeCounting = true;
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPause = false;
        Player.GetComponent<movement>().enabled = true;
    }

    void stop()
    {
        pauseMenuUI.SetActive(true);
        movement.TimeCounting = false;
        Player.GetComponent<movement>().enabled = false;
        Player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GameIsPause = true;
    }

    public void exitgame()
    {
        // Leaving ends the pause, so the first Escape in the next level pauses.
        resume();
        Soundtrack.isPlayingSound = 0;
        SceneManager.LoadScene(0);
        // The checks read the stage before the increment: leaving the first stage clears the time,
        // leaving the second restores the time the first stage ended with.
        if (gamemaster.stage == 0)
        {
            movement.TimeCount = 0;
        }
        if (gamemaster.stage == 1)
        {
            movement.TimeCount = movement.TimeEndStage;
        }
        gamemaster.stage++;
    }
}
