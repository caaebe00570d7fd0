/*
 * Drives a pathfinding enemy. The AIPath desired velocity sets its facing, the walk animation and
 * a timed jump over obstacles. In each physics step, the body is frozen while dazed, the attack
 * animation fires when the player is inside a circle, and death is handled. Damage comes either
 * from TakeDamage or from the sibling Enemyhealth, whose raised dazing Update clamps back to apply
 * a 10-point hit. On death the object is destroyed, a potion may drop, and the shared enemycount
 * is raised.
 */
using UnityEngine;
using Pathfinding;

public class Enemy : MonoBehaviour {

    public AIPath aipath;
    public int health;
    public float speed;
    public Rigidbody2D ob;
    private bool facingright = false;
    Animator anim;
    public float dazedtime;
    private float dazing;
    public Transform orcattackpos;
    public LayerMask whatIsPlayer;
    public float attackradius;
    public float attackX;
    public float attackY;
    private bool isplayerfront;
    public Transform orcjumppo;
    public LayerMask whatIsObstacle;
    public float checkob;
    private bool gojump;
    public float jumpdelay;
    private float jumpcooldown;
    public enemycount ec;
    public GameObject potion;
    private float randomX;
    public float randlenght;
    private Enemyhealth enemyhealth;
    private bool alive = true;
    void Start () {
        ob = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        enemyhealth = GetComponent<Enemyhealth>();
    }

    void FixedUpdate()
    {
        if (dazing >0)
        {
            Debug.Log("Dazed");
            // While dazing is positive, the body is held still and the timer counts down one fixed
            // step at a time.
            ob.velocity = Vector3.zero;
            dazing -= Time.deltaTime;
        }
        attacking();
        if (health <= 0 && alive == true)
        {
            // The flag keeps a later fixed step of the same frame from dropping and counting again
            // before Destroy completes at frame end.
            alive = false;
            Destroy(gameObject);
            // The float Random.Range includes both ends, so the roll lies in [0, 20]. A potion
            // drops only when the roll exceeds randlenght, so randlenght 15 gives about a one in
            // four chance.
            randomX = Random.Range(0f, 20f);
            if (randomX > randlenght)
            {
                Instantiate(potion, ob.position, Quaternion.identity);
            }
            // The kill counter is raised once, on the step health reaches zero.
            ec.count += 1;
        }
    }

    // Update is called once per frame
    void Update () {
        
        // Enemyhealth.TakeDamage sets its dazing to dazedtime + 1. Clamping it back takes that hit
        // once, as in OrcMove.
        if (enemyhealth.dazing > enemyhealth.dazedtime)
        {
            enemyhealth.dazing = enemyhealth.dazedtime;
            TakeDamage(10);
        }
        if (aipath.desiredVelocity.x >= 0.01f)
        {
            facingright = true;
            anim.SetBool("orcwalk",true);
            // A negative x scale shows the sprite facing right, and a positive scale shows it
            // facing left.
            transform.localScale = new Vector3(-5f, 5f, 5f);

        }else if (aipath.desiredVelocity.x <= -0.01f)
        {
            facingright = false;
            anim.SetBool("orcwalk", true);
            transform.localScale = new Vector3(5f, 5f, 5f);
        }
        else if (aipath.desiredVelocity.x == 0f)
        {
            anim.SetBool("orcwalk", false);
        }

        orcjump();

    }
    public void TakeDamage(int damage)
    {
        dazing = dazedtime;
        
        if (facingright == true)
            {
            ob.AddForce(new Vector2(-1000,200));
            }
        else if(facingright == false)
            {
            ob.AddForce(new Vector2(1000, 200));
            }
        
        anim.SetTrigger("takedamage");
        health -= damage;
        Debug.Log(health );
    }
    public void attacking()
    {
        isplayerfront = Physics2D.OverlapCircle(orcattackpos.position, attackradius, whatIsPlayer);
        if (isplayerfront == true)
        {
            anim.SetTrigger("orcatt");
                }
    }
    public void orcjump()
    {
        gojump = Physics2D.OverlapCircle(orcjumppo.position, checkob, whatIsObstacle);
        if (gojump == true)
        {
            // jumpcooldown stores Time.time + jumpdelay, so the test needs two delays after a
            // jump. With jumpdelay 1 and a jump at t=10, the next jump is allowed at t=12.
            if (Time.time - jumpcooldown >= jumpdelay) {
                ob.AddForce(new Vector2(0, 5000));
                jumpcooldown = Time.time + jumpdelay;
            }
        }
    }
}
