/*
 * Advances the shared Soundtrack.isPlayingSound state from UI callbacks. sound moves 0 to 2, 2 to
 * 1 and 3 to 4 and leaves other values unchanged. sound2 sets the state to 3 from any value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BoolSound : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void sound()
    {
        if(Soundtrack.isPlayingSound == 0)
        {
            Soundtrack.isPlayingSound = 2;
        }
        else if (Soundtrack.isPlayingSound == 2)
        {
            Soundtrack.isPlayingSound = 1;
        }
        else if (Soundtrack.isPlayingSound == 3)
        {
            Soundtrack.isPlayingSound = 4;
        }
    }
    public void sound2()
    {
        Soundtrack.isPlayingSound = 3;
    }
}
