using UnityEngine;


/// <summary>
/// Destroys the orc once it is out of health and the game clock has passed 2 seconds.
/// </summary>
public class orger : MonoBehaviour {

    public int orchealth;
    Animator anim;
    private int deathtime = 2;
    void Start() {
        anim = GetComponent<Animator>();
    }
    void Update()
    {
        if (orchealth <= 0)
        {
            anim.SetBool("orcdeath", true);
            // deathtime is compared with Time.time, which counts from game start, not from the
            // moment of death.
            if (deathtime < Time.time)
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
