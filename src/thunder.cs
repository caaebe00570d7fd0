using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flashes the lights in sequence, then waits and repeats. thunderLightning must be at least as
/// long as thunderLight.
/// </summary>
public class thunder : MonoBehaviour {
    public GameObject[] thunderLight;
    public bool[] thunderLightning;
    private bool isLightning = true;
    public float timeDelay;
    private float firstTimeDelay;
    private int lastLight;
    // Use this for initialization
    void Start () {
        firstTimeDelay = timeDelay;
        for (int i = 0; i < thunderLight.Length; i++)
        {
            thunderLight[i].active = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (isLightning)
        {
            timeDelay -= Time.deltaTime;
            for (int i =0;i < thunderLight.Length;i++)
            {
                
                // Light i turns on 0.3 s after light i - 1. For example, with timeDelay 5, light 3
                // fires when 4.1 s remain.
                if(timeDelay <= firstTimeDelay - i*0.3 && thunderLightning[i])
                {
                    lastLight = i;
                    thunderLight[i].active = true;
                    thunderLightning[i] = false;
                    StartCoroutine(timeDisactive());
                }
                // The last light ends the sequence, and the cycle restarts after it.
                if(i == thunderLight.Length - 1&& timeDelay <= firstTimeDelay - i*0.3)
                {
                    lastLight = i;
                    thunderLightning[i] = false;
                    isLightning = !isLightning;
                    StartCoroutine(timecount());
                }
                
            }
        }
        
	}
    /// <summary>
    /// Turns off the last light after 0.8 s, waits another full timeDelay, then rearms every light.
    /// </summary>
    IEnumerator timecount()
    {
        yield return new WaitForSeconds(0.8f);
        if(thunderLightning[lastLight] == false)
        {
            thunderLight[lastLight].active = false;
        }
        yield return new WaitForSeconds(firstTimeDelay);
        isLightning = !isLightning;
        timeDelay = firstTimeDelay;

        for (int i = 0; i < thunderLight.Length; i++)
        {
            thunderLightning[i] = true;
        }
    }
    /// <summary>
    /// lastLight is shared, so this turns off whichever light was most recently recorded, not
    /// necessarily the one that started it.
    /// </summary>
    IEnumerator timeDisactive()
    {
        
        yield return new WaitForSeconds(0.2f);
        thunderLight[lastLight].active = false;

    }
}
