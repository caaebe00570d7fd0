/*
 * Each frame shows the death menu while the linked movement reports the player dead and hides it
 * otherwise, mirroring that in the static GameIsOver. restartDth adds 10 to the shared TimeCount
 * before reloading the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Deathmenu : MonoBehaviour
{

    public static bool GameIsOver = false;
    

    public GameObject deathmenuUI;


    public movement mv;
    public enemycount ec;

    private void Start()
    {
        // Static fields survive a scene reload, so these flags are re-armed here to restart
        // movement's one-second clock after die() stopped it.
        movement.TimeCounting = true;
        movement.isCount = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (mv.isAlive == false)
        {
            wanttocon();
        }
        else
        {
            contin();
        }

    }

    public void contin()
    {
        deathmenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsOver = false;

        
    }

    public void wanttocon()
    {
        deathmenuUI.SetActive(true);
        GameIsOver = true;

       


    }

    public void restartDth()
    {
        movement.TimeCount += 10;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }


    





}
