/*
 * Runs a patrolling enemy. It walks, turns where ground is detected, and stops when the player
 * enters its trigger, then starts a hit that lands after 0.7 s, on a cooldown. Daze comes from
 * TakeDamage or from the sibling Enemyhealth, whose raised dazing is clamped back to take 10
 * health. Death spawns blood, destroys the object and may drop a potion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Slime : MonoBehaviour {
    public float speed;
    public int health;
    public int orcdam;
    private bool groundInfo;
    private bool meetPlayer;
    public playerhealth PH;
    public Transform groundDetection;
    public LayerMask whatIsGround;
    public LayerMask whatIsPlayer;
    private bool movingRight = true;
    public Animator anim;
    public Transform orcattackpos;
    public float delayAttack;
    private float countDelayAttack;
    public Rigidbody2D ob;
    private bool alive = true;
    public float dazedtime;
    private float dazing;
    private float randomX;
    public float randlenght;
    private bool isplayerfront;
    public GameObject potion;
    public GameObject blood;
    private Enemyhealth enemyhealth;
    void Start()
    {
        enemyhealth = gameObject.GetComponent<Enemyhealth>();
    }

    void Update()
    {
        // dazing starts at 0, so on the first frame this still zeroes velocity and pushes the
        // timer just below zero.
        if (dazing >= 0)
        {
            ob.velocity = Vector3.zero;
            dazing -= Time.deltaTime;
        }
        if (health <= 0 && alive == true)
        {
            alive = false;
            Instantiate(blood, ob.position, Quaternion.identity);
            Destroy(gameObject);
            // A uniform roll in [0, 20], as for the other enemies.
            randomX = Random.Range(0f, 20f);
            if (randomX > randlenght)
            {
                Instantiate(potion, ob.position, Quaternion.identity);
            }

        }
        if (meetPlayer == true && dazing <= 0)
        {
            anim.SetBool("orcwalk", false);
            if (countDelayAttack <= 0)
            {
                countDelayAttack = delayAttack;
                anim.SetTrigger("orcatt");
                StartCoroutine(attacking());
            }
        }
        if (meetPlayer == false && dazing <= 0)
        {
            anim.SetBool("orcwalk", true);
            patrol();
        }
        // This check runs after the movement branches, so on the frame a hit is seen the slime may
        // still patrol or start an attack. Pending attacks are cancelled only by the dazing check
        // in attacking.
        if (enemyhealth.dazing > enemyhealth.dazedtime)
        {
            enemyhealth.dazing = enemyhealth.dazedtime;
            dazing = dazedtime;
            anim.SetTrigger("takedamage");
            health -= 10;
        }
        // The timer keeps falling below zero between attacks, and only starting an attack resets
        // it to delayAttack.
        countDelayAttack -= Time.deltaTime;
    }
    void patrol()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);

        groundInfo = Physics2D.OverlapCircle(groundDetection.position, 1f, whatIsGround);
        if (groundInfo == true)
        {
            groundInfo = false;
            if (movingRight == true)
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
                movingRight = false;
            }
            else
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
                movingRight = true;
            }
        }
    }
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(groundDetection.position, 1f);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            meetPlayer = true;

        }

    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            meetPlayer = false;
        }
    }


    IEnumerator attacking()
    {
        // Damage lands only if the slime is not dazed when the wind-up ends.
        yield return new WaitForSeconds(0.7f);
        if (dazing <= 0)
        {
            PH.Ptakedamage(orcdam);
        }
    }

    public void TakeDamage(int damage)
    {
        dazing = dazedtime;
        anim.SetTrigger("takedamage");
        health -= damage;
    }
}
