/*
 * Loads scenes by build index and adjusts the static stage and timing values on gamemaster and
 * movement, with public methods that take no arguments. Most of the loaders into a level or
 * cutscene also set Time.timeScale back to 1, so a scene entered from a paused game runs normally.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Sceneloader : MonoBehaviour
{
    public AudioSource button;
    public void LoadNextScene()
    {
        // Loads the scene after the current one in build order; for example, from build index 3 it
        // loads 4.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void LoadMainmenu()
    {
        SceneManager.LoadScene(0);
    }
    public void LoadState1()
    {
        SceneManager.LoadScene(2);
        Time.timeScale = 1f;
    }
    public void LoadState2()
    {
        SceneManager.LoadScene(3);
        Time.timeScale = 1f;
    }
    public void LoadState3()
    {
        SceneManager.LoadScene(4);
        Time.timeScale = 1f;
    }

    public void LoadEndless()
    {
        SceneManager.LoadScene(5);
        Time.timeScale = 1f;
    }

    public void DoExitGame()
    {
        Application.Quit();
    }

    public void LoadCutScene()
    {
        SceneManager.LoadScene(7);
        Time.timeScale = 1f;
    }

    public void LoadHelp()
    {
        SceneManager.LoadScene(8);
    }

    public void LoadSelect()
    {
        SceneManager.LoadScene(1);
    }

    public void buttonSound()
    {
        button.Play();
    }

    /// <summary>
    /// Keeps the stage at zero or above; at 0 nothing changes.
    /// </summary>
    public void stageMinus()
    {
        if (gamemaster.stage > 0)
        {
            gamemaster.stage--;
        }
    }

    public void stagePlus()
    {
        // Unlike stageMinus, this raises the stage from 0 too.
        if (gamemaster.stage >= 0)
        {
            gamemaster.stage++;
        }
    }

    /// <summary>
    /// Only at stage 1 does it copy TimeEndStage into TimeCount.
    /// </summary>
    public void CountToEndStage()
    {
        if (gamemaster.stage == 1)
        {
            movement.TimeCount = movement.TimeEndStage;
        }
    }

    /// <summary>
    /// Clears the stage and both timing values to zero.
    /// </summary>
    public void ResetMap()
    {
        gamemaster.stage = 0;
        movement.TimeCount = 0;
        movement.TimeEndStage = 0;
    }

    public void LoadEndCutScene()
    {
        SceneManager.LoadScene(9);
        Time.timeScale = 1f;
    }
}
