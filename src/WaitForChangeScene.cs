/*
 * Waits WaitTime seconds of scaled time after Start, then loads the scene with build index
 * MoveToScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WaitForChangeScene : MonoBehaviour
{
    public int MoveToScene;
    public float WaitTime;

    private void Start()
    {
        StartCoroutine(Wait());
    }

    public void LoadScene()
    {
        SceneManager.LoadScene(MoveToScene);
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(WaitTime);
        LoadScene();
    }
}
