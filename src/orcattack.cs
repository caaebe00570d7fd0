/*
 * Deals orcdam to the player through PH.Ptakedamage each time the object set as thiss enters this
 * trigger. The match is by object reference, not by tag, and leaving the trigger only logs.
 */
using UnityEngine;

public class orcattack : MonoBehaviour {
    public Enemy em;
    public playerhealth PH;
    public GameObject thiss;
    public LayerMask whatIsPlayer;
    public Transform attackpo;
    public float ottx;
    public float otty;
    public int orcdam;
    public float attackrange;
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject == thiss)
        {
            Debug.Log("Hit!");
            PH.Ptakedamage(orcdam);
            
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject == thiss)
        {
            Debug.Log("OFf");
        }
    }
}
