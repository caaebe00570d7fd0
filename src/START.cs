/*
 * Loads the scene whose build index is the active scene's plus s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class START : MonoBehaviour
{
    public int s;

    public void Play()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + s);
    }
}
