using UnityEngine;

public class PickUp : MonoBehaviour
{   
    // this is used for us to recieve data from inventory
    private Inventory inventory;
    public GameObject itemButton;
    public AudioSource PickupSound;

    // Start is called before the first frame update
    void Start()
    {   
        // Getcomponent from inventory with tag and we will get 
        inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>();
    }

    /// <summary>
    /// Fills the first free slot only; if every slot is full, nothing happens and the item stays in
    /// the world.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other){
        // If collision object has tag player and not full 
        // Pickup the item
        if(other.CompareTag("Player")){
            for(int i = 0; i < inventory.slots.Length; i ++){
                if(!inventory.isFull[i]){
                    PickupSound.Play();
                    inventory.isFull[i] = true;
                    // Passing false parents the button under the slot without keeping its world
                    // position, so it takes the slot's local layout.
                    Instantiate(itemButton, inventory.slots[i].transform, false);
                    Destroy(gameObject);
                    break;
                }
            }
        }
    }

    
}
