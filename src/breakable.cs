/*
 * Subtracts damage passed to Takedamage. On the first frame health is zero or less, it plays the
 * sound and destroys the object.
 */
using UnityEngine;

public class breakable : MonoBehaviour {

    public int health;
    public AudioSource sound;

    private void Update()
    {
        if(health <= 0)
        {
            sound.Play();
            Destroy(gameObject);
        }
    }
    public void Takedamage(int damage)
    {
        health -= damage;
    }
}
