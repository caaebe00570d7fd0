/*
 * Destroys its own object 3 s after Start and logs a message; rockfall adds it to each rock it
 * spawns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectSelfDestroy : MonoBehaviour
{
    private void Start() {
        StartCoroutine(destroyLater());
    }

    IEnumerator destroyLater(){
        yield return new WaitForSeconds(3f);
        Destroy(this.gameObject);
        Debug.Log("sad");
    }
}
