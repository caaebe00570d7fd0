using UnityEngine;


/// <summary>
/// Destroys the orc 2 seconds after it runs out of health.
/// </summary>
public class orger : MonoBehaviour {

    public int orchealth;
    Animator anim;
    private int deathtime = 2;
    private float deadfor;
    void Start() {
        anim = GetComponent<Animator>();
    }
    void Update()
    {
        if (orchealth <= 0)
        {
            anim.SetBool("orcdeath", true);
            // deadfor counts the seconds since health reached 0.
            deadfor += Time.deltaTime;
            if (deathtime < deadfor)
            {
                Destroy(gameObject);
            }
        }

    }
    public void orctakedamage(int damage)
    {
        orchealth -= damage;
        Debug.Log(orchealth);
    }
}
