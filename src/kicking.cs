/*
 * Trigger hitbox that deals 25 damage to objects on layer 10 through Enemyhealth and 10 to objects
 * on layer 15 through breakable.
 */
using UnityEngine;

public class kicking : MonoBehaviour
{
    public GameObject orc;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == 10)
        {
            orc = col.gameObject;
            orc.GetComponent<Enemyhealth>().TakeDamage(25);
        }
        else if (col.gameObject.layer == 15)
        {
            orc = col.gameObject;
            orc.GetComponent<breakable>().Takedamage(10);
        }




    }
}
