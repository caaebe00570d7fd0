/*
 * Applies damage through ph when a Player-tagged collider enters the trigger.
 */
using UnityEngine;

public class spike : MonoBehaviour
{
    public playerhealth ph;
    public float timedelay;
    public int damage;

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            ph.SPtakedamage(damage);
        }
    }
}
