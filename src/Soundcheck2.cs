using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Turns on this object's AudioSource and the all object once the sound state reaches 3. It never
/// turns them back off.
/// </summary>
public class Soundcheck2 : MonoBehaviour {

    public GameObject all;
    // Use this for initialization
    void Start () {
        all.active = false;
    } 

    // Update is called once per frame

    void Update () {
        Debug.Log(Soundtrack.isPlayingSound);
        if (Soundtrack.isPlayingSound == 3)
        {
            
                gameObject.GetComponent<AudioSource>().enabled = true;
                all.active = true;
                
        }
    }
}
