using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the player, decides the dash direction from two overlap probes and runs the dash, its
/// sound, camera shake and after-images.
/// </summary>
public class DetectDirectionFollowPlayerThatMakesPlayerDash : MonoBehaviour
{
    public Transform DetectToRight;
    public Transform DetectToLeft;
    public LayerMask CharacterFacing;
    public AudioSource Dashsound;

    private Rigidbody2D rb;
    public Animator anim; //call animation
    private camShake camshake;
    public GameObject echo1; //call object that come when using skill
    public GameObject echo2;
    public GameObject echo3;

    public float DashSpeed;
    public float DashTime;
    private float StatDashTime; //Set First Dash time that is changed
    private bool CountingDown;
    private bool IsFacingRight;
    private bool IsFacingLeft;

    public float radius;

    public GameObject PlayerToFollow;
    movement move;

    void Start()
    {
        // Keep the inspector cooldown before zeroing DashTime, so the first dash is allowed right
        // away and later cooldowns restore to this value.
        StatDashTime = DashTime;

        rb = PlayerToFollow.GetComponent<Rigidbody2D>();
        anim = PlayerToFollow.GetComponent<Animator>();

        // Set Default Settings
        CountingDown = true;
        DashTime = 0;
        // Both lookups use exact hierarchy paths, so renaming "Main Camera/Camera" or "Player"
        // breaks Start.
        camshake = GameObject.Find("Main Camera/Camera").GetComponent<camShake>();

        move = GameObject.Find("Player").GetComponent<movement>();

    }

    void Update()
    {
        //Set the Player to Follow
        gameObject.transform.position = PlayerToFollow.transform.position;

        // Detect Player input direction
        Detect();

        // Right is checked first, so if both probes hit, the dash always goes right.
        if (IsFacingRight)
        {
            // A dash costs 20 stamina and needs at least 20 left; with 19 nothing happens.
            if (Input.GetKeyDown(KeyCode.Space) && DashTime <= 0 && move.PH.currentStamina >= 20)
            {
                move.nowActive += move.Active;
                move.PH.staminadrain(20);
                rb.velocity = Vector2.right * DashSpeed;
                Dashsound.Play();
                anim.SetTrigger("Dash");
                camshake.shakeTheCam();
                // Rotation 0 faces the after-images right; the left branch uses 180 on y to mirror
                // them.
                echo1.transform.eulerAngles = new Vector3(0, 0, 0);
                echo2.transform.eulerAngles = new Vector3(0, 0, 0);
                echo3.transform.eulerAngles = new Vector3(0, 0, 0);
                StartCoroutine(DashEcho());
            }
        }
        else if (IsFacingLeft && Input.GetKeyDown(KeyCode.Space))
        {
            if (DashTime <= 0 && move.PH.currentStamina >= 20)
            {
                move.nowActive += move.Active;
                move.PH.staminadrain(20);
                rb.velocity = Vector2.left * DashSpeed;
                Dashsound.Play();
                anim.SetTrigger("Dash");
                echo1.transform.eulerAngles = new Vector3(0, 180, 0);
                echo2.transform.eulerAngles = new Vector3(0, 180, 0);
                echo3.transform.eulerAngles = new Vector3(0, 180, 0);
                camshake.shakeTheCam();
                StartCoroutine(DashEcho());
            }
        }


        // CountingDown becomes false only when DashEcho ends; then the dash velocity is cut and
        // the cooldown restarts at its full value.
        if (CountingDown == false)
        {
            rb.velocity = Vector2.zero;
            DashTime = StatDashTime;
            CountingDown = true;
        }
        else if (CountingDown == true)
        {
            // While counting, DashTime keeps falling below zero, which is harmless because the
            // check is only "<= 0".
            DashTime -= Time.deltaTime;
        }

    }

    //call this so we can see the radius in the gizmos scence view
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(DetectToRight.position, radius);
        Gizmos.DrawWireSphere(DetectToLeft.position, radius);
    }

    /// <summary>
    /// A direction counts as facing when a CharacterFacing collider lies within radius of that
    /// probe.
    /// </summary>
    void Detect()
    {
        IsFacingRight = Physics2D.OverlapCircle(DetectToRight.position, radius, CharacterFacing);
        IsFacingLeft = Physics2D.OverlapCircle(DetectToLeft.position, radius, CharacterFacing);
    }

    /// <summary>
    /// Disables movement for about 0.15 s so its input cannot override the dash velocity, and
    /// leaves three after-images 0.05 s and 0.1 s apart, each removed after 1 s. The cooldown is
    /// set as the dash starts, so Space cannot start another dash while this one runs.
    /// </summary>
    IEnumerator DashEcho()
    {
        CountingDown = true;
        DashTime = StatDashTime;
        PlayerToFollow.GetComponent<movement>().enabled = false;

        Destroy(Instantiate(echo1, PlayerToFollow.transform.position, echo1.transform.rotation), 1);
        yield return new WaitForSeconds(0.05f);
        Destroy(Instantiate(echo2, PlayerToFollow.transform.position, echo2.transform.rotation), 1);
        yield return new WaitForSeconds(0.1f);
        Destroy(Instantiate(echo3, PlayerToFollow.transform.position, echo3.transform.rotation), 1);

        PlayerToFollow.GetComponent<movement>().enabled = true;
        CountingDown = false;
    }
}
