/*
 * Drives Lift from a pressure plate. Rising and sinking both move Lift at speedOfLift per second
 * and change timing by 0.5 per second, so timing tracks how far Lift has risen. For example, 3 s
 * standing on the plate gives timing 1.5, and 3 s of sinking brings it back to 0.
 */
using UnityEngine;

public class lifting : MonoBehaviour
{
    public float speedOfLift;
    public GameObject Lift;
    public GameObject sound;
    public GameObject gearsound;
    public float timing;
    public float timeMax;
    bool isStep = false;
    /// <summary>
    /// Counts the colliders inside the trigger, so the plate is pressed on the first enter and
    /// released only on the last exit.
    /// </summary>
    int isBeingStepped;

    void Start()
    {
        isStep = false;
        sound.active = false;
        gearsound.active = false;
    }

    
    void Update()
    {
        if (timing <= timeMax && timing > 0 && isStep == false)
        {
            Lift.transform.position = new Vector3(Lift.transform.position.x, Lift.transform.position.y-1 * speedOfLift * Time.deltaTime, Lift.transform.position.z);
            timing -= 0.5f*Time.deltaTime;
        }
        else if (timing <= 0)
        {
            // Holding timing at 0 after the last sinking frame keeps it from going negative, so
            // the next stay passes its timing >= 0 test.
            timing = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (isBeingStepped == 0)
        {
            gearsound.active = true;
            sound.active = true;
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f , gameObject.transform.position.z);
        }
        
        isBeingStepped++;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (timing <= timeMax && timing >= 0 )
        {
            Lift.transform.position = new Vector3(Lift.transform.position.x, Lift.transform.position.y + 1 * speedOfLift * Time.deltaTime, Lift.transform.position.z);
            timing += 0.5f * Time.deltaTime;
            isStep = true;
        }
        if (timing >= timeMax)
        {
            gearsound.active = false;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        isBeingStepped--;

        if (isBeingStepped == 0)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.1f, gameObject.transform.position.z);
            
            isStep = false;
            // The last stay step can push timing past timeMax. Clamping it here keeps Update's
            // timing <= timeMax test true, so Lift can sink.
            if (timing >= timeMax)
            {
                timing = timeMax;
            }
            sound.active = false;
            gearsound.active = false;
        }
    }
}
