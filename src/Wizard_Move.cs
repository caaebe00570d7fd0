using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Patrolling enemy that stops and shoots once the player is within 5 units, is dazed when hit, and
/// may drop a potion on death.
/// </summary>
public class Wizard_Move : MonoBehaviour
{
    public float speed;

    bool movingRight = true;

    private bool groundInfo;
    private bool meetPlayer;

    public Transform groundDetection;
    public Transform attackPos;

    public LayerMask whatIsGround;

    public Animator anim;

    public float delayAttack;
    private float countDelayAttack;
    public Rigidbody2D wizard;

    public int health;

    public float dazedtime;
    private float dazing;

    float randomX;
    public float randlenght;

    public GameObject fireBall;
    public GameObject potion;
    public LayerMask Player;
    private Enemyhealth enemyhealth;
    // Start is called before the first frame update
    void Start()
    {   

        //get component so our enemy can have the ability to get daze / stun
        enemyhealth = gameObject.GetComponent<Enemyhealth>();
    }

    // Update is called once per frame
    void Update()
    {
        // this code will check if the daze / stun time is larger or equal to 0
        // if it is. The enemy will not able to moved relative to its stun or daze time
        if(dazing >= 0){
            wizard.velocity = Vector3.zero; 
            dazing -= Time.deltaTime;
        }

        //Check to see if the wizard health is 0 or below that means the enemy will die in this point
        if (health <= 0)
        {
            //upon wizard died. they will have chance to drop adrenaline shot or animal part
            // randomX is the random number from 0 to 20
            // if the random number from randomX is smaller than the randleght. the enemy will not drop any item
            Destroy(gameObject);
            // Destroy runs at frame end, so the drop code still runs this frame. Example: with
            // randlenght 15, about 25% of draws fall in (15, 20] and drop.
            randomX = Random.Range(0f, 20f);
            if (randomX > randlenght)
            {
                Instantiate(potion, wizard.position, Quaternion.identity);
            }
        }


        // Will start attack when meet the player
        if (meetPlayer && dazing <= 0)
        {
            anim.SetBool("isPatrolling", false);
            // After each shot, countDelayAttack is reset to delayAttack, so shots are at least
            // delayAttack seconds apart.
            if (countDelayAttack <= 0)
            {
                countDelayAttack = delayAttack;
                anim.SetTrigger("shoot");
                StartCoroutine(Shooting());
            }
        }


        //Patrol when not meet player
        if (meetPlayer == false && dazing <= 0){
            anim.SetBool("isPatrolling", true);
            patrol();
        }


        // this code will check weather the damage of the player has hit the enemy
        // and it the dazing time of enemy is less than the daze time
        // then the enemy has take damage. we save the current player's damage into the dazing stat
        // we also play the anoimation of the enemy being hit and count down hp according to how much player has damage
        // the dazing time will be countdown as the lenght of the animation, so at this point our enemy will not get hit by the 1 time attack
        // this give for preventing the player for just attack once but the enemy is count as 2 hit. 
        if (enemyhealth.dazing > enemyhealth.dazedtime){
            enemyhealth.dazing = enemyhealth.dazedtime;
            dazing = dazedtime;
            anim.SetTrigger("takedamage");
            health -= 10;
        }
        countDelayAttack -= Time.deltaTime;
        // Overlapcircle for making the player can meet close to radius of boss too
        meetPlayer = Physics2D.OverlapCircle(attackPos.position, 5 , Player);
        if(meetPlayer){
            meetPlayer = true;
        }else{
            meetPlayer = false;
        }
    }

    void patrol()
    {
        //Patrol character between left & right move
        transform.Translate(Vector2.right * speed * Time.deltaTime);

        
        // Detect when boss hit a wall and rotate
        groundInfo = Physics2D.OverlapCircle(groundDetection.position, 1f , whatIsGround);

        if (groundInfo == true)
        {
            if (movingRight == true)
            {
                transform.eulerAngles = new Vector3(0, -180, 0);
                movingRight = false;
            }
            else
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
                movingRight = true;
            }
        }
    }

    IEnumerator Shooting(){
        // The 0.7 s delay is meant to line the fireball spawn up with the "shoot" animation; it
        // appears 0.5 above the wizard.
        yield return new WaitForSeconds(0.7f);
        Instantiate(fireBall, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), fireBall.transform.rotation);
        
    }


    public void TakeDamage(int damage){
        anim.SetTrigger("hurt");
        health -= damage;
    }


    //Method for see how far the character patrol
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(groundDetection.position, 1f);

        Gizmos.DrawWireSphere(attackPos.position, 5f);
    }
}
