/*
 * Keeps one gamemaster alive across scene loads to carry lastcheckpoint. Only the first instance
 * whose stageThis equals the static stage survives, and later copies destroy themselves. Once
 * stage rises above stageThis, the survivor is destroyed so that an instance for the new stage can
 * register.
 */
using UnityEngine;

public class gamemaster : MonoBehaviour {

    private static gamemaster instance;
    public static int stage = 0;
    public int stageThis = 0;

    public Vector3 lastcheckpoint;

    void Awake()
    {
 
        
        if (instance == null && stage == stageThis)
        {
            instance = this;
            // Sets this to not be destroyed when reloading scene
            DontDestroyOnLoad(instance);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Update()
    {
        if(stage > stageThis)
        {
            Destroy(gameObject);
        }
        
    }
}
