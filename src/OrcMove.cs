/*
 * Controls a patrolling melee enemy. While the player is outside its trigger, it walks and turns
 * around where ground is detected. While the player is inside, it stops and starts a delayed
 * attack on a cooldown. Hits arrive through TakeDamage or through the sibling Enemyhealth, whose
 * raised dazing is clamped back to take 10 health and cancel any pending attack. The dazing timer
 * gates both patrol and attack, and the attack coroutine checks it again before hurting the
 * player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OrcMove : MonoBehaviour {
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
    public float attackradius;
    public float delayAttack;
    private float countDelayAttack;
    public Rigidbody2D ob;
    private bool alive = true;
    public float dazedtime;
    public float dazing;
    private float randomX;
    public float randlenght;
    private bool isplayerfront;
    public GameObject potion;
    public GameObject blood;

    private Enemyhealth enemyhealth;
    public AudioSource[] sound;
    public AudioSource sound1;
    public AudioSource sound2;

    void Start()
    {
        enemyhealth = gameObject.GetComponent<Enemyhealth>();

        sound = gameObject.GetComponents<AudioSource>();
        // The object needs at least two AudioSource components, otherwise indexing sound[1]
        // throws.
        sound1 = sound[0];
        sound2 = sound[1];
    }

    void Update()
    {
        if (enemyhealth.dazing > enemyhealth.dazedtime)
        {
            sound2.Play();
            enemyhealth.dazing = enemyhealth.dazedtime;
            // Stopping coroutines drops an attack still in its 0.7 s wind-up, so the hit that
            // dazes the orc also cancels its blow.
            StopAllCoroutines();
            dazing = dazedtime;
            anim.SetTrigger("takedamage");
            health -= 10;
        }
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
            randomX = Random.Range(0f, 20f);
            if(randomX>randlenght)
            {
                Instantiate(potion, ob.position, Quaternion.identity);
            }
            
        }
        // Both branches require dazing <= 0, so nothing moves or attacks while dazed.
        // countDelayAttack keeps falling every frame, so after a long daze an attack can start at
        // once.
        if (meetPlayer == true && dazing <= 0)
        {
            anim.SetBool("orcwalk", false);
            if (countDelayAttack <= 0)
            {
                sound2.Play();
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

        countDelayAttack -= Time.deltaTime;
    }
    void patrol()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);

        // Overlapping ground at groundDetection flips direction. Rotating 180 degrees about y
        // reverses the local right vector that Translate moves along.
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
        
        if (dazing >= 0)
        {
            StopAllCoroutines();
            sound2.Stop();
            sound1.Stop();

        }
        // Dazing is checked again after the wait, so a hit during the wind-up stops the damage.
        yield return new WaitForSeconds(0.7f);
        if (dazing >= 0)
        {
            StopAllCoroutines();
            sound2.Stop();
            sound1.Stop();
            
        }
        else if (dazing <= 0)
        {
            sound1.Play();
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
