using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Removes the object it is attached to 0.5 s after it appears.
/// </summary>
public class bloodCountDown : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(countingDown());
    }

    //this code will delete the object itself in 0.5 seconds
    //specificly used for blood object in blood orb
    IEnumerator countingDown(){
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
