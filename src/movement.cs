/*
 * Controls the player character. FixedUpdate reads ground and wall overlaps and horizontal input
 * to set walking, running, wall sliding and exhaustion. Update runs the seconds clock, the
 * activity meter nowActive, blocking, jumping, the five-hit punch combo, the air kick and carrying
 * or throwing boxes. Most actions spend stamina through the linked playerhealth and tell it
 * whether to regenerate. nowActive rises by Active on each action and decays back to its starting
 * value, and only at that value does stamina regenerate. The static clock fields are shared with
 * Deathmenu, which re-arms and penalises them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class movement : MonoBehaviour
{
    

    [Header("MoveMent")]
    private bool canmove = true;
    [SerializeField] public Transform Respawn;
    private bool facingright = true;
    public float walkSpeed;
    public float runSpeed;
    public float jumpHigh;
    private float moveInput;
    public GameObject Punch;

    /// <summary>
    /// Elapsed whole seconds, incremented by timing(); being static it outlives a scene reload,
    /// which is how Deathmenu's 10-second restart penalty carries over.
    /// </summary>
    static public int TimeCount = 0;
    /// <summary>
    /// Set false by die() to stop the clock; Update only starts a new tick while both this and
    /// isCount are true.
    /// </summary>
    static public bool TimeCounting = true;
    /// <summary>
    /// Cleared when a timing coroutine starts and set again when it finishes, so Update starts a
    /// new one-second tick only after the previous one has ended.
    /// </summary>
    static public bool isCount = true;

    [Header("GroundCheck")]
    private Rigidbody2D rb;
    private Animator anim;
    private bool isGrounded;
    public Transform groundCheck;
    public float checkRadius;
    public LayerMask whatIsGround;
    static public int TimeEndStage = 0;
    private bool isThatWall;

    [Header("CimbingCheck")]
    public Transform WallCheck;
    public float WeckRadius;
    public LayerMask whatIsWall;
    private bool wallsliding;
    private bool walljumping;
    public float slidingspeed;
    public float xWallforce;
    public float yWallforce;
    public float wallJumpime;
    /// <summary>
    /// Wall-jump impulses left; reset to 1 only while the player touches neither ground nor wall,
    /// and spent by Climbing.
    /// </summary>
    private int walljumpcount = 1;


    [Header("AttackSystem")]
    public int NumJ;
    public float punchInterval = 0f;
    private float nextPunch = 0f;
    private float lastHitTime;
    public float maxComboDelay = 3;
    private bool canatt;
    /// <summary>
    /// Set false when the player is grounded at zero or less stamina and true whenever stamina is
    /// positive; grounded punches require it.
    /// </summary>
    private bool Stam;

    [Header("PunchingCheck")]
    public float attackRange;
    public Transform attackPos;
    public LayerMask whatIsEnemy;
    public LayerMask wallbreak;
    public int damage;
    public float attackX;
    public float attackY;
    public float stamdelays;
    /// <summary>
    /// Next time at which running or blocking may drain 1 stamina; both share it, so holding both
    /// still drains at most 1 per stamdelays seconds.
    /// </summary>
    private float stamdelay;
    /// <summary>
    /// Decides each frame whether Update calls regeneration or degeneration on playerhealth; true
    /// only while nowActive has settled at its start value.
    /// </summary>
    private bool stamregen = false;
    public playerhealth PH;

    [Header("PlayerCondition")]
    public bool isAlive = true;

    [Header("staminaSet")]
    public float Active;
    /// <summary>
    /// Activity meter: each action adds Active, Update lets it decay by one per second back to
    /// startNowActive, and stamina regenerates only once it is back there.
    /// </summary>
    public float nowActive;
    private float startNowActive;

    [Header("throw&pick")]
    public GameObject box;
    public Transform holdpoint;
    public float throwspeed;
    public Rigidbody2D boxRB;
    /// <summary>
    /// True while hands are free; Pickup clears it, and throwing or the low-stamina drop set it
    /// back.
    /// </summary>
    public bool canhold = true;
    public bool block;
    /// <summary>
    /// Air kicks left; refilled to 1 on landing with free hands, and each airborne J press spends
    /// one.
    /// </summary>
    public int jk = 1;

    [Header("SoundEffect")]
    public AudioSource tired; 
    public AudioSource attack1;
    public AudioSource attack2;
    public AudioSource attack3;
    public AudioSource attack4;
    public AudioSource attack5;
    public AudioSource hit;
    public AudioSource hurt;
    public AudioSource jump;
    public AudioSource run;
    public AudioSource walk;
    /// <summary>
    /// Exhaustion sound state: 0 idle, 1 after the first exhausted physics step, 2 once the tired
    /// sound has played; reset to 0 when stamina turns positive again.
    /// </summary>
    private int isTired = 0;

    private camShake camshake;

    /// <summary>
    /// One-shot requests: FixedUpdate or moving() sets them, and moving() starts the matching loop
    /// sound on the next frame and clears the flag.
    /// </summary>
    private bool runsoundIsPlaying = false;
    private bool walksoundIsPlaying = false;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a child named Camera under Main Camera carrying camShake; attacks, throws and hits
        // shake it.
        camshake = GameObject.Find("Main Camera/Camera").GetComponent<camShake>();

        // Captures the Inspector value of nowActive as the resting level the meter decays back to.
        startNowActive = nowActive;
        walk.Stop();
        run.Stop();
        walksoundIsPlaying = false;
        runsoundIsPlaying = false;
        jk = 1;
        walljumpcount = 1;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    private void FixedUpdate()
    {
        // A dead player is held still every physics step and none of the input below is read.
        if (!isAlive)
        {
            rb.velocity = Vector3.zero;
        }
        else
        {
            // Ground and wall contact come from circle overlaps at the check transforms, so their
            // radii and layer masks decide when contact registers.
            isGrounded = Physics2D.OverlapCircle(groundCheck.position, checkRadius, whatIsGround);
            isThatWall = Physics2D.OverlapCircle(WallCheck.position, WeckRadius, whatIsWall);
            // GetAxis is smoothed, so moveInput ramps between -1 and 1; the flip and movement
            // checks below react to any non-zero value.
            moveInput = Input.GetAxis("Horizontal");

            // เช็คเดิน
            if (canmove == true && box == null && block == false && isGrounded == true)
            {
                if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D) && canmove == true && box == null && block == false && walksoundIsPlaying == false)
                {
                    walksoundIsPlaying = true;
                }
                // เช็ค วิ่ง
                else if (moveInput != 0 && Input.GetKeyDown(KeyCode.LeftShift) && canmove == true && box == null && block == false && runsoundIsPlaying == false)
                {
                    // Starting to run replaces a pending walk-sound request with a run-sound
                    // request.
                    walksoundIsPlaying = false;
                    runsoundIsPlaying = true;
                }
            }

            // Running needs Shift, free hands, no block and stamina of 0 or more; it sets run
            // velocity, stops regeneration and drains 1 stamina at most once per stamdelays
            // seconds.
            if (Input.GetKey(KeyCode.LeftShift) && canmove == true && box == null && block == false && PH.currentStamina >= 0)
            {
                // Added every physics step while running, so the meter climbs fast; with start 0
                // and Active 1 it reaches 2 within two steps and Update snaps it back to 1.
                nowActive += Active;

                
                PH.degeneration();
                rb.velocity = new Vector2(moveInput * runSpeed, rb.velocity.y);
                if (stamdelay < Time.time)
                {
                    PH.staminadrain(1);
                    stamdelay = Time.time + stamdelays;
                }
            }
            else if (canmove == true && block == false)
            {
                rb.velocity = new Vector2(moveInput * walkSpeed, rb.velocity.y);
            }
            // Blocking overrides both branches above and zeroes horizontal velocity, keeping
            // vertical speed.
            if (block == true)
            {
                rb.velocity = new Vector2(0, rb.velocity.y);
            }
            // Runs after horizontal velocity is set, so the wall-slide clamp and wall-jump impulse
            // replace what was applied above.
            Climbing();

            //ถ้า true จะ flip
            if (facingright == false && moveInput > 0)
            {
                Flip();
            }
            else if (facingright == true && moveInput < 0)
            {
                Flip();
            }
            // Exhaustion only takes hold on the ground: the player is stopped, movement locked and
            // loop sounds silenced, while in the air the previous state holds until landing.
            if (PH.currentStamina <= 0 && isGrounded == true)
            {
                rb.velocity = new Vector2(0f, 0f);

                // เช็ครับ แล้วนำมาเล่นเสียง เหนื่อย
                Stam = false;
                anim.SetBool("Tired", true);
                canmove = false;

                runsoundIsPlaying = false;
                walksoundIsPlaying = false;
                walk.Stop();
                run.Stop();
            
                // The tired sound waits for the second exhausted physics step, and state 2 keeps
                // it from replaying until stamina turns positive.
                if (isTired == 0)
                {
                    isTired = 1;
                }
                else if (isTired == 1)
                {
                    tired.Play();

                    //เอาไว้ เช็ค ให้เล่น ครั้งเดียว
                    isTired = 2;
                }


            }
            else if (PH.currentStamina > 0)
            {
                Stam = true;
                // Here movement is unlocked only once nowActive has decayed back to exactly its
                // start value, which Update snaps it to.
                if (nowActive == startNowActive)
                {
                    canmove = true;
                }

                anim.SetBool("Tired", false);

                
                if (isTired == 2)
                {
                    isTired = 0;
                }
            }

        }
        
               
    }


    // Update is called once per frame
    void Update()
    {
        //นับเวลา
        if (TimeCounting == true && isCount == true)
        {
            // Cleared before starting so later frames do not start a second timer while this one
            // waits.
            isCount = false;
            StartCoroutine(timing());
        }

        // At or below the start the meter snaps back and regeneration is allowed; above it
        // regeneration stops and the meter decays by one per second.
        if (nowActive <= startNowActive)
        {
            stamregen = true;
            nowActive = startNowActive;
        }
        else if (nowActive >= startNowActive + (2 * Active))
        {
            stamregen = false;
            nowActive = startNowActive + Active;


        }
        else if (nowActive > startNowActive)
        {
            stamregen = false;
            nowActive -= Time.deltaTime;
        }


        // Below this point nothing runs for a dead player; the clock and meter above still update.
        if (!isAlive)
        {
            rb.velocity = Vector3.zero;
            return;
        }
        // Holding H blocks: animator layer 3 shows, attacking and movement lock, and stamina
        // drains on the shared stamdelay schedule. Releasing clears block but leaves canmove false
        // until another path restores it.
        if (Input.GetKey(KeyCode.H))
        {
            nowActive += Active;
            anim.SetLayerWeight(3, 1f);
            PH.degeneration();
            anim.SetBool("block", true);

            canatt = false;
            canmove = false;
            block = true;
            if (stamdelay < Time.time)
            {
                PH.staminadrain(1);
                stamdelay = Time.time + stamdelays;
            }
        }
        else
        {
            anim.SetLayerWeight(3, 0f);
            anim.SetBool("block", false);
            block = false;

        }

        moving();

        // Refills the single wall jump only while airborne away from walls, so leaving one wall is
        // needed before the next wall jump.
        if(isGrounded == false && isThatWall == false)
        {
            walljumpcount = 1;
        }

        //กระโดดคิก และสามารถตีได้
        if (isGrounded == true && box == null && block == false)
        {
            //จำนวน เตะ กลางอากาศ
            jk = 1;
            // Grounded punches are allowed only with free hands and no block.
            canatt = true;
        }
        else if (isGrounded == false)
        {
            canatt = false;
        }
        // Once maxComboDelay seconds pass since the last counted punch, att5 clears the combo and
        // gives movement back, and it keeps doing so every frame until a new punch lands.
        if (Time.time - lastHitTime > maxComboDelay)
        {
            NumJ = 0;
            att5();

        }
        // An airborne J press with a kick left does an air kick instead of a combo hit: layer 4
        // shows for one second, dam() hits, and no stamina is spent.
        if (Input.GetKeyDown(KeyCode.J) && isGrounded == false && jk > 0)
        {
            nowActive += Active; 
            attack5.Play();
            anim.SetLayerWeight(4, 1f);
            anim.SetTrigger("jumpkick");
            camshake.shakeTheCam();
            Invoke(nameof(cancelL4), 1f);
            //จำนวน เตะ กลางอากาศ
            jk -= 1;
            dam();
        }
        else if (Input.GetKeyDown(KeyCode.J) && Time.time > nextPunch && canatt == true && Stam == true && PH.currentStamina >= 10 && PH.nowinvi <= 0)
        {
        
            // A grounded combo press needs the punch interval elapsed, canatt, Stam, at least 10
            // stamina and an expired invincibility timer; each accepted press advances NumJ.
            nowActive += Active;
            nextPunch = Time.time + punchInterval;
            lastHitTime = Time.time;
            NumJ++;

            // Presses 1 to 5 each play a sound, halt horizontal motion, advance the animator to
            // the next attack bool, deal damage and drain 10 stamina; press 1 sets attack1
            // directly, while att1 to att4 hand off the later ones.
            if (NumJ == 1)
            {
                attack1.Play();
                canmove = false;
                rb.velocity = new Vector2(0,rb.velocity.y);
                anim.SetBool("attack1", true);
                dam();
                wall();
                PH.staminadrain(10);
                stamregen = false;
                camshake.shakeTheCam();
            }
            if (NumJ == 2)
            {
                attack2.Play();
                canmove = false;
                rb.velocity = new Vector2(0, rb.velocity.y);
                att1();
                PH.staminadrain(10);
                stamregen = false;
                camshake.shakeTheCam();
            }
            if (NumJ == 3)
            {
                attack3.Play();
                canmove = false;
                rb.velocity = new Vector2(0, rb.velocity.y);
                att2();
                PH.staminadrain(10);
                stamregen = false;
                camshake.shakeTheCam();
            }
            if (NumJ == 4)
            {
                attack4.Play();
                canmove = false;
                rb.velocity = new Vector2(0, rb.velocity.y);
                att3();
                PH.staminadrain(10);
                stamregen = false;
                camshake.shakeTheCam();
            }
            if (NumJ == 5)
            {
                attack5.Play();
                canmove = false;
                rb.velocity = new Vector2(0, rb.velocity.y);
                att4();
                PH.staminadrain(10);
                stamregen = false;
                camshake.shakeTheCam();
            }
            // The sixth press ends the combo: att5 clears the bools and NumJ with no damage or
            // stamina cost, so the next press starts again at 1.
            if (NumJ == 6)
            { 
                canmove = true;
                att5();
                camshake.shakeTheCam();
            }
            NumJ = Mathf.Clamp(NumJ, 0, 5);
           
        }
        // ปาของ
        if (Input.GetKeyDown(KeyCode.K))
        {
            // K while carrying throws if stamina is at least 10, re-enabling the dash component
            // that Pickup disabled; with free hands it tries to pick up the box in range.
            if (canhold == false && PH.currentStamina >= 10)
            {
                PH.staminadrain(10);
                camshake.shakeTheCam();
                // Found by name on every use, so a GameObject with exactly this name must exist in
                // the scene.
                GameObject.Find("Direction[followingToPlayer]&Dash").GetComponent<DetectDirectionFollowPlayerThatMakesPlayerDash>().enabled = true;
                throwing_object();
            }
            else if (PH.currentStamina >= 10)
            {
                Pickup();
            }

        }

        // Running at or below 10 stamina while carrying drops the box in place with no force, plays
        // the tired pose and gives the dash back, as a throw does.
        if (canhold == false && PH.currentStamina <= 10 && box)
        {
            boxRB.AddForce(transform.right * 0f, ForceMode2D.Impulse);
            boxRB = null;

            //ลงท่า หยุด
            anim.SetLayerWeight(1, 0f);
            anim.SetBool("Tired", true);

            box = null;
            // Detaches holdpoint's first child, which is the box Pickup parented there.
            holdpoint.GetChild(0).parent = null;
            GameObject.Find("Direction[followingToPlayer]&Dash").GetComponent<DetectDirectionFollowPlayerThatMakesPlayerDash>().enabled = true;


            
            
            canatt = true;
            canhold = true;

            anim.SetBool("picking", false);
        }
        else if (canhold == false && box)
        {
            // While carried, the box is also pinned to holdpoint's position each frame.
            box.transform.position = holdpoint.position;
        }
        else if (canhold == false && PH.currentStamina >= 0) 
        {
            //เอาท่าเดินปกติ
            anim.SetBool("Tired", false);
        }

        // Hands the activity meter's verdict to playerhealth each frame; its Staminaregen only
        // adds stamina while the flag is set.
        if (stamregen == true)
        {
            PH.regeneration();
        }
        if (stamregen == false)
        {
            PH.degeneration();
        }


    }

    /// <summary>
    /// Mirrors the character by negating local x scale, which also mirrors any child transforms.
    /// </summary>
    private void Flip()
    {
        facingright = !facingright;
        Vector3 scaler = transform.localScale;
        scaler.x *= -1;
        transform.localScale = scaler;
    }


    #region attack

    /// <summary>
    /// Combo step 2: moves the animator from attack1 to attack2 and hits; att2 to att4 repeat this
    /// for steps 3 to 5.
    /// </summary>
    private void att1()
    {
        anim.SetBool("attack2", true);
        anim.SetBool("attack1", false);
        dam();
        wall();

    }
    private void att2()
    {
        anim.SetBool("attack3", true);
        anim.SetBool("attack2", false);
        dam();
        wall();

    }
    private void att3()
    {
        anim.SetBool("attack4", true);
        anim.SetBool("attack3", false);
        dam();
        wall();


    }
    private void att4()
    {
        anim.SetBool("attack5", true);
        anim.SetBool("attack4", false);
        dam();
        wall();


    }
    /// <summary>
    /// Ends the combo: clears all five attack bools, zeroes NumJ and gives movement back.
    /// </summary>
    private void att5()
    {
        anim.SetBool("attack1", false);
        anim.SetBool("attack2", false);
        anim.SetBool("attack3", false);
        anim.SetBool("attack4", false);
        anim.SetBool("attack5", false);
        canmove = true;
        NumJ = 0;
    }

    /// <summary>
    /// Hits everything in the attack box: enemies on whatIsEnemy take damage and spawn Punch at
    /// their position, and colliders on whatIsWall take breakable damage with Punch spawned at the
    /// player with z reduced by 1. Every collider found must carry Enemyhealth or breakable
    /// respectively.
    /// </summary>
    private void dam()
    {
        //ทำดาเมจ
        Collider2D[] enemiesToDamage = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackX, attackY), 0, whatIsEnemy);

        for (int i = 0; i < enemiesToDamage.Length; i++)
        {
            Instantiate(Punch, enemiesToDamage[i].transform.position, Quaternion.identity);
            enemiesToDamage[i].GetComponent<Enemyhealth>().TakeDamage(damage);


        }

        Collider2D[] wallsToDamage = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackX, attackY), 0, whatIsWall);
        for (int i = 0; i < wallsToDamage.Length; i++)
        {
            wallsToDamage[i].GetComponent<breakable>().Takedamage(damage);
            Vector3 punchPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 1);
            Instantiate(Punch, punchPos, Quaternion.identity);
        }
    }

    /// <summary>
    /// Damages breakable colliders on the wallbreak mask in the same box; combo hits call it after
    /// dam(), so an object on both wall masks is hit twice.
    /// </summary>
    void wall()
    {
        Collider2D[] wallsToDamage = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackX, attackY), 0, wallbreak);
        for (int i = 0; i < wallsToDamage.Length; i++)
        {
            wallsToDamage[i].GetComponent<breakable>().Takedamage(damage);
        }
    }
    #endregion
    /// <summary>
    /// Called from Update: handles the jump, the airborne and walk/run animator bools, and the walk
    /// and run loop sounds.
    /// </summary>
    private void moving()
    {
        //กระโดดขึ้น//
        if (isGrounded == true && Input.GetKeyDown(KeyCode.W) && canmove == true && PH.currentStamina >= 5)
        {
            // A grounded W press with at least 5 stamina costs 5 and replaces the whole velocity,
            // so horizontal speed is zero until the next physics step sets it again.
            nowActive += Active;
            PH.staminadrain(5);
            jump.Play();
            run.Stop();
            walk.Stop();
            rb.velocity = Vector2.up * jumpHigh;
        }
        //ภาพ จังหวะกระโดดขึ้นลง
        if (isGrounded == true)
        {
            anim.SetBool("jumping", false);
            anim.SetBool("picking jump", false);
            anim.SetBool("falling", false);
        }
        else if (isGrounded == false)
        {
            // Rising or falling away from walls hands movement back, which lifts a punch lock once
            // airborne.
            if (rb.velocity.y > 0 && isThatWall == false)
            {
                canmove = true;
                anim.SetBool("jumping", true);
                anim.SetBool("falling", false);
                anim.SetBool("picking jump", true);
            }
            else if (rb.velocity.y < 0 && isThatWall == false)
            {
                canmove = true;
                anim.SetBool("jumping", false);
                anim.SetBool("falling", true);
            }
        }
        //ภาพ เดิน วิ่ง จังหวะ
        if (moveInput == 0)
        {
            anim.SetBool("walking", false);
            anim.SetBool("running", false);
            anim.SetBool("picking walk", false);
            run.Stop();
            walk.Stop();

        }
        else if (moveInput > 0 || moveInput < 0)
        {
            anim.SetBool("walking", true);
            anim.SetBool("picking walk", true);
        }

        // The running bool follows actual speed, so it is set only when horizontal velocity
        // reaches runSpeed in either direction.
        if(rb.velocity.x >= runSpeed || rb.velocity.x <= -runSpeed)
        {
            anim.SetBool("running", true);
        }
        else
        {
            anim.SetBool("running", false);
        }


        // เดิน
        if (walksoundIsPlaying == true) 
        {
            // A pending walk request starts the loop, stops the run sound, then clears itself.
            walk.Play();
            run.Stop();
            walksoundIsPlaying = false;
        }
        else if (canmove == true && box == null && block == false && isGrounded == true)
        {
            // A fresh A or D press while free to move on the ground requests the walk sound for
            // the next frame.
            if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.A) 
                && Input.GetKey(KeyCode.D) && Input.GetKeyDown(KeyCode.D) && Input.GetKey(KeyCode.A) 
                && Input.GetKeyUp(KeyCode.A) && Input.GetKey(KeyCode.D) && Input.GetKeyUp(KeyCode.D) 
                && Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.A) )
            {
                walksoundIsPlaying = true;
            }

        }


        // วิ่ง
        if(runsoundIsPlaying == true)
        {
            // A pending run request swaps the walk loop for the run loop and clears both requests.
            walk.Stop();
            run.Play();
            runsoundIsPlaying = false;
            walksoundIsPlaying = false;
        }
        else if(canmove == true && box == null && block == false && isGrounded == true && Input.GetKey(KeyCode.LeftShift) && isGrounded == true)
        {
            // With Shift held, a fresh A or D press requests the run sound instead.
            if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.A)
                && Input.GetKey(KeyCode.D) && Input.GetKeyDown(KeyCode.D) && Input.GetKey(KeyCode.A)
                && Input.GetKeyUp(KeyCode.A) && Input.GetKey(KeyCode.D) && Input.GetKeyUp(KeyCode.D)
                && Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.A))
            {
                runsoundIsPlaying = true;
                
            }
        }

    }
    /// <summary>
    /// Called from FixedUpdate: pressing into a wall while airborne counts as sliding, which caps
    /// fall speed at slidingspeed, and W during a slide with at least 5 stamina starts a wall jump
    /// lasting wallJumpime seconds.
    /// </summary>
    private void Climbing()
    {
        if (isThatWall == true && isGrounded == false && moveInput != 0)
        {
            anim.SetBool("climbing", true);
            anim.SetBool("jumping", false);
            anim.SetBool("falling", false);
            Debug.Log("Peen");
            wallsliding = true;

        }
        else
        {
            anim.SetBool("climbing", false);
            wallsliding = false;
        }

        // ไถล
        if (wallsliding == true)
        {
            // Clamps only downward speed: with slidingspeed 2, a fall at -8 becomes -2 while
            // upward speed is kept.
            rb.velocity = new Vector2(rb.velocity.x, Mathf.Clamp(rb.velocity.y, -slidingspeed, float.MaxValue));
        }

        // ไถล เด้ง
        if (Input.GetKeyDown(KeyCode.W) && wallsliding == true && PH.currentStamina >= 5)
        {
            nowActive += Active;
            PH.staminadrain(5);
            walljumping = true;
            // Invoke finds the method by name, so SetWallJumpingToFalse must keep that name.
            Invoke("SetWallJumpingToFalse",wallJumpime);
        }

        // Pushes away opposite to moveInput, e.g. xWallforce 5 with moveInput 1 gives x -5; it
        // fires once per refill of walljumpcount even though walljumping stays true for
        // wallJumpime.
        if (walljumping == true && walljumpcount >0)
        {
            jump.Play();
            run.Stop();
            walk.Stop();
            rb.velocity = new Vector2(xWallforce * -moveInput, yWallforce);
            walljumpcount--;
        }

    }

    void SetWallJumpingToFalse()
    {
        walljumping = false;
    }

    void Respawing()
    {
        rb.transform.position = Respawn.position;
    }

    /// <summary>
    /// Editor-only drawing of the attack box used by dam(), wall() and attackenemy(), to help size
    /// attackX and attackY.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(attackPos.position, new Vector3(attackX, attackY, 1));
    }

    
    /// <summary>
    /// Called by playerhealth while health is at or below 0: stops the clock, shows death layer 2
    /// and clears isAlive, which Deathmenu watches.
    /// </summary>
    public void die()
    {
        TimeCounting = false;
        anim.SetLayerWeight(2, 1f);
        anim.SetTrigger("death");
        isAlive = false;
    }

    /// <summary>
    /// Feedback only (sound, hurt trigger, camera shake); health bookkeeping stays in playerhealth.
    /// </summary>
    public void damageintake()
    {
        hurt.Play();
        anim.SetTrigger("ouch");
        camshake.shakeTheCam();
    }

    /// <summary>
    /// Same box query as dam()'s enemy half, but damages through orger.orctakedamage.
    /// </summary>
    void attackenemy()
    {
        Collider2D[] enemiesToDamage = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackX, attackY), 0, whatIsEnemy);
        for (int i = 0; i < enemiesToDamage.Length; i++)
        {
            enemiesToDamage[i].GetComponent<orger>().orctakedamage(damage);
        }

    }

    #region box 
    /// <summary>
    /// Remembers the first box entering range while no box is referenced; later boxes are ignored
    /// until box is cleared.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "box" && !box)
        {
            box = col.gameObject;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        // Leaving a box's trigger forgets it only with free hands, so a carried box stays
        // referenced.
        if (col.gameObject.tag == "box" && canhold == true)
        {
            box = null;
        }
    }
    /// <summary>
    /// Parents the box in range to holdpoint, disables the dash component and switches on animator
    /// layer 1; canatt and canhold stay false until a throw or the low-stamina drop.
    /// </summary>
    void Pickup()
    {
        if (!box)
        {
            return;
        }

        GameObject.Find("Direction[followingToPlayer]&Dash").GetComponent<DetectDirectionFollowPlayerThatMakesPlayerDash>().enabled = false;

        // Kept separately because throwing_object clears box before applying the force.
        boxRB = box.GetComponent<Rigidbody2D>();
        box.transform.SetParent(holdpoint);
        box.transform.localRotation = transform.rotation;
        box.transform.position = holdpoint.position;
        canatt = false;

        //เริ่มอนิเมชั่น
        anim.SetLayerWeight(1, 1f);
        anim.SetBool("picking", true);
        canhold = false;

    }
    /// <summary>
    /// Clears box first, then pushes boxRB with an impulse of throwspeed in the facing direction
    /// and detaches it from holdpoint; the caller pays the stamina.
    /// </summary>
    void throwing_object()
    {
        if (!box)
        {
            return;
        }
        box = null;
        if (facingright == true)
        {
            boxRB.AddForce(transform.right * throwspeed, ForceMode2D.Impulse);
        }
        else if(facingright == false)
        {
            boxRB.AddForce(-transform.right * throwspeed, ForceMode2D.Impulse);
        }
        boxRB = null;

        holdpoint.GetChild(0).parent = null;

        canatt = true;
        canhold = true;
        anim.SetBool("picking", false);

        //สรุปอนิเมชั่น ,ผลลัพ อนิเมชั่น
        anim.SetTrigger("throwing");
        // After 0.8 seconds throwed drops layer 1 only if box is still null then.
        Invoke(nameof(throwed), 0.8f);


    }

    void throwed()
    {
        if(box == null)
        {
            anim.SetLayerWeight(1, 0f);
        }
    }

    #endregion

    void cancelL4()
    {
        anim.SetLayerWeight(4, 0f);
    }

    /// <summary>
    /// One clock tick: after a second of scaled time it adds 1 to TimeCount and re-arms isCount so
    /// Update starts the next tick.
    /// </summary>
    IEnumerator timing()
    {
        yield return new WaitForSeconds(1f);
        TimeCount++;
        isCount = true;
    }
}
