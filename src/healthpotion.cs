/*
 * Heals the assigned player by healthregen through playerhealth when that player enters the
 * trigger, destroying the potion.
 */
using UnityEngine;

public class healthpotion : MonoBehaviour
{
    public int healthregen;
    public playerhealth ph;
    public GameObject theplayer;

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject == theplayer)
        {
            Destroy(gameObject);
            ph.healthgain(healthregen);
        }
    }
}
