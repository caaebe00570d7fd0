using UnityEngine;

/// <summary>
/// Shows next only while Player is inside the trigger and hides it again on exit.
/// </summary>
public class Niggavator : MonoBehaviour
{
    public GameObject Player;
    public GameObject next;
    // Start is called before the first frame update
    void Start()
    {
        next.active = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject == Player){
            next.active = true;
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        if (other.gameObject == Player){
            next.active = false;
        }
    }
}
