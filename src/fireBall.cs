using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Homing projectile that chases the player, dies after fireBallTime seconds, and deals 30 damage
/// on contact.
/// </summary>
public class fireBall : MonoBehaviour
{
    private GameObject Player;

    public float speed;
    public float fireBallTime;
    public float rotationSpeed;
    playerhealth PH;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");

        StartCoroutine(Delete());
        PH = GameObject.Find("Player/player").GetComponent<playerhealth>();
    }

    // Update is called once per frame
    void Update()
    {
        //Set the way for fire ball to look where to go
        Vector3 difference = Player.transform.position - transform.position;
        // This angle points straight at the player; RotateTowards then turns toward it by at most
        // rotationSpeed degrees per second.
        float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        // Movement uses the player's position directly, so the homing path does not depend on the
        // turn rate.
        transform.position = Vector2.MoveTowards(transform.position, Player.transform.position, speed * Time.deltaTime);
        Quaternion rotation = Quaternion.AngleAxis(rotationZ, Vector3.forward);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, rotation, Time.deltaTime * rotationSpeed);

        // When the player is on the left, the sprite is flipped with -180 on y, overwriting the
        // smooth rotation set just before.
        if(Player.transform.position.x < transform.position.x){
            transform.eulerAngles = new Vector3(0, -180,0);
        }
    }

    //count time so our fire ball will be off in specifim time
    IEnumerator Delete()
    {

        yield return new WaitForSeconds(fireBallTime);
        Destroy(gameObject);
    }


    void OnTriggerEnter2D(Collider2D other)
    {   
        //test to see if the collider detect player when the object has collision with player
        //and the fire ball will also destroyed and that make player get damage
        if (other.CompareTag("Player"))
        {
            PH.Ptakedamage(30);
            Destroy(gameObject);
        }
    }
}
