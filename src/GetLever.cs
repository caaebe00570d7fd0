using UnityEngine;

/// <summary>
/// Lets the player place a lever from the inventory by pressing P while standing in this trigger.
/// </summary>
public class getLever : MonoBehaviour
{   
    private Inventory inventory;
    
    private Transform slot;
    private GameObject Canvas;
    private Transform lever;
    public GameObject Lever;
    private bool haveLever;
    // Start is called before the first frame update
    void Start()
    {
        inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>();
        Canvas = GameObject.Find("Canvas");
        
    }

    // Update is called once per frame
    void Update()
    {
        // loop to check weather any slot in inventory is full and the slot is lever or not
        for(int i = 0; i < inventory.slots.Length; i ++){
            // After this loop, slot is always the last Canvas child below slots.Length, so later
            // checks look only at that child.
            slot = Canvas.transform.GetChild(i);
        }
    
        if(Input.GetKeyDown(KeyCode.P)  && haveLever){
            Debug.Log("Leevr");
            lever = slot.transform.GetChild(0);
            Destroy(lever.gameObject);
            Lever.active = true;
            gameObject.active = false;

            //Delete from inventory
            for(int i = 0; i < inventory.slots.Length; i ++){
                // Clears every slot, not only the lever slot.
                inventory.isFull[i] = false;
            }
        }      
    }

    // Detect if player is near the lever or not
    void OnTriggerEnter2D(Collider2D other) {
        if(other.CompareTag("Player")){
            for(int i = 0; i < inventory.slots.Length; i ++){
                    // GetChild(0) on an empty slot throws, so isFull must be checked first; &&
                    // short-circuits, so it is.
                    if(inventory.isFull[i] && slot.transform.GetChild(0).tag == "lever"){
                        haveLever = true;
                        break;
                    }
                }
            }
    }

    void OnTriggerStay2D(Collider2D other) {
        if(other.CompareTag("Player")){
            for(int i = 0; i < inventory.slots.Length; i ++){
                    if(inventory.isFull[i] && slot.transform.GetChild(0).tag == "lever"){
                        haveLever = true;
                        break;
                    }
                }
            }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            haveLever = false;
        }
    }
}
