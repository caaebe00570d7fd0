/*
 * Holds the player's health and stamina and mirrors both onto the bar components. Update counts
 * down the invincibility timer, clamps health, calls movement.die while health is at or below 0,
 * and regenerates stamina while movement has left stamregen set through regeneration. Damage goes
 * through Ptakedamage, which respects blocking and invincibility, or SPtakedamage, which ignores
 * both.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerhealth : MonoBehaviour
{
    public int maxHealth = 100;
    public int currentHealth;
    public int maxStamina = 200;
    public int currentStamina;
    Coroutine regen;

    public healthbar HB;
    public staminabar SB;

    public float invincible;
    public float nowinvi;


    public movement mv;




    WaitForSeconds regentick = new WaitForSeconds(0.5f);
    public bool stamregen = true;
    public float stamregendelay;
    public int stamregening;
    private float nowstamregen;
    // Start is called before the first frame update
    void Start()
    {
        // Overrides the Inspector link with the movement on the GameObject named Player.
        mv = GameObject.Find("Player").GetComponent<movement>();
        currentHealth = maxHealth;
        HB.MaxHealth(maxHealth);
        currentStamina = maxStamina;
        SB.MaxStamina(maxStamina);
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps falling below 0; Ptakedamage and movement's punch check treat any value at or
        // below 0 as not invincible.
        nowinvi -= Time.deltaTime;

        // Health is also clamped once per frame.
        if (currentHealth >= maxHealth)
        {
            currentHealth = maxHealth;
        }
        if (currentHealth <= 0)
        {
            mv.die();
        }

        Staminaregen();
    }

    /// <summary>
    /// Subtracts without a lower bound, so stamina can end below 0; movement treats 0 or less as
    /// exhausted.
    /// </summary>
    public void staminadrain(int drain)
    {
        currentStamina -= drain;
        SB.SetStamina(currentStamina);
    }

    public void regeneration()
    {
        stamregen = true;

    }
    public void degeneration()
    {
        stamregen = false;

        
    
    }

    // jk กำลังโจมตี สามารถบล็อคได้ 
    public void Ptakedamage(int damage)
    {
        // A block absorbs the hit entirely and leaves the invincibility timer untouched.
        if (mv.block == true)
        {
            currentHealth = currentHealth;
        }
        else if (nowinvi <= 0 && currentHealth > 0)
        {
            currentHealth -= damage;
            // Starts the invincibility window, so further hits within invincible seconds are
            // ignored.
            nowinvi = invincible;
            mv.damageintake();
        }

        HB.SetHealth(currentHealth);
    }
    // เช็ค set ตอนตาย ในส่วนที่ 3
    public void SPtakedamage(int damage)
    {
        // No block, invincibility or zero check here, so health can drop below 0.
        mv.damageintake();
        currentHealth -= damage;
        HB.SetHealth(currentHealth);
    }

    public void healthgain(int health)
    {
        // Healing stops at maxHealth, so the bar is never set above it.
        currentHealth = Mathf.Min(currentHealth + health, maxHealth);
        HB.SetHealth(currentHealth);
    }

    public void Staminaregen()
    {
        if (stamregen == true)
        {
            // Adds stamregening once every stamregendelay seconds, up to maxStamina.
            if (nowstamregen < Time.time)
            {
                // With stamregening 5 and maxStamina 200, stamina 198 becomes 200 on the next
                // tick, not 203.
                currentStamina = Mathf.Min(currentStamina + stamregening, maxStamina);
                
                nowstamregen = Time.time + stamregendelay;
                SB.SetStamina(currentStamina);       
            }
            else if (currentStamina >= maxStamina)
            {
                currentStamina = maxStamina;
            }
        }
    }
}
