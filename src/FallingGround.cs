/*
 * When an object tagged Player enters the trigger, waits timeBeforeFall seconds and then turns off
 * isKinematic so physics makes this ground fall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FallingGround : MonoBehaviour
{
    public float timeBeforeFall;
    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Equals("Player"))
            StartCoroutine("fall");
    }

    IEnumerator fall()
    {
        yield return new WaitForSeconds(timeBeforeFall);
        rb.isKinematic = false;
    }
}
