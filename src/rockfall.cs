using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rockfall : MonoBehaviour
{
    private GameObject stone;

    private int maxChild;

    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    { 
        // Random.Range(int, int) excludes the maximum, so every child from 0 to childCount - 1 can
        // fall.
        maxChild = gameObject.transform.childCount;
    }

    // Update is called once per frame
    void Update()
    {
        // A coroutine is started every frame; the first to finish spawns a rock and calls
        // StopAllCoroutines, giving roughly one rock per second.
        StartCoroutine(RockPick());
    }

    IEnumerator RockPick(){
        yield return new WaitForSeconds(1f);
        int i = Random.Range(0,maxChild);
        stone = gameObject.transform.GetChild(i).gameObject;
        SpawnNext();
        StopAllCoroutines();
    }

    void SpawnNext(){
        GameObject fallingRock = Instantiate(stone);
        fallingRock.transform.position = new Vector3(stone.transform.position.x, stone.transform.position.y, stone.transform.position.z);

        rb = fallingRock.GetComponent<Rigidbody2D>();
        // Turns off kinematic only on the copy, so the template child stays in place for reuse.
        rb.isKinematic = false;
        fallingRock.AddComponent<ObjectSelfDestroy>();
    }
}
