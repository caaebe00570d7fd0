/*
 * Gives a bomb enemy health that falls through TakeDamage calls and through the Enemyhealth
 * component on the same object, and holds its rigidbody still while dazed. At zero or below it
 * shows White, hides Thunder, spawns BOMBSOUND at the rigidbody's position and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BOMBFADING : MonoBehaviour
{  
    Enemyhealth enemyhealth;
    public static gamemaster gamemaster;
    public GameObject White;
    public GameObject Thunder;

    public float dazedtime;
    public float dazing;
    public Animator anim;
    public int health;

    public GameObject BOMBSOUND;
    public Rigidbody2D ob;
    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();

        enemyhealth = gameObject.GetComponent<Enemyhealth>();
    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
            White.active = true;
            Instantiate(BOMBSOUND, ob.position, Quaternion.identity);
            Thunder.active = false;
            Destroy(gameObject);
        }

        if (dazing >= 0){
            ob.velocity = Vector3.zero; 
            dazing -= Time.deltaTime;
        }

        // Clamping Enemyhealth.dazing back to dazedtime stops this test from passing again next
        // frame, so each hit takes 10 health once.
        if(enemyhealth.dazing > enemyhealth.dazedtime){
            enemyhealth.dazing = enemyhealth.dazedtime;
            health -= 10;
        }
    }

    public void TakeDamage(int damage){
        dazing = dazedtime + 1f;
        anim.SetTrigger("takedamage");
        health -= damage;
    }
}
