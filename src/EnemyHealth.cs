/*
 * Holds hit points and a daze timer for an enemy. TakeDamage sets dazing above dazedtime, which
 * Enemy, OrcMove and Slime read as the sign of a fresh hit. While dazing is non-negative, Update
 * freezes the body. Once health reaches zero, Update spawns blood, destroys the object and may
 * drop an item.
 */
using UnityEngine;

public class Enemyhealth : MonoBehaviour
{
    public float dazedtime;
    public float dazing;
    public Animator anim;
    public int health;
    public GameObject blood;
    public GameObject item;
    public float randlenght;
    private float randomX;
    public Rigidbody2D ob;

    private SpriteRenderer itemcolor;

    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }
    void Update()
    {
        if (dazing >= 0)
        {
            ob.velocity = Vector3.zero;
            dazing -= Time.deltaTime;
        }
        if (health <= 0)
        {
            Instantiate(blood, ob.position, Quaternion.identity);
            Destroy(gameObject);
            randomX = Random.Range(1f, 20f);
            if (randomX > randlenght)
            {
                Instantiate(item, ob.position, Quaternion.identity);
            }
            
        }
    }

    public void TakeDamage(int damage)
    {
        dazing = dazedtime + 1;
        anim.SetTrigger("takedamage");
        health -= damage;
    }
}
