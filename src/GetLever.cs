using UnityEngine;

/// <summary>
/// Lets the player place a lever from the inventory by pressing P while standing in this trigger.
/// </summary>
public class getLever : MonoBehaviour
{   
    private Inventory inventory;
    
    private Transform slot;
    private int leverSlot;
    private GameObject Canvas;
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
    
        if(Input.GetKeyDown(KeyCode.P)  && haveLever){
            Debug.Log("Leevr");
            Destroy(slot.GetChild(0).gameObject);
            Lever.active = true;
            gameObject.active = false;

            //Delete from inventory
            inventory.isFull[leverSlot] = false;
        }      
    }

    // Detect if player is near the lever or not
    void OnTriggerEnter2D(Collider2D other) {
        if(other.CompareTag("Player")){
            for(int i = 0; i < inventory.slots.Length; i ++){
                    // check weather the slot is full and holds the lever; GetChild(0) on an empty
                    // slot throws, so isFull must be checked first; && short-circuits, so it is.
                    if(inventory.isFull[i] && inventory.slots[i].transform.GetChild(0).tag == "lever"){
                        slot = inventory.slots[i].transform;
                        leverSlot = i;
                        haveLever = true;
                        break;
                    }
                }
            }
    }

    void OnTriggerStay2D(Collider2D other) {
        if(other.CompareTag("Player")){
            for(int i = 0; i < inventory.slots.Length; i ++){
                    if(inventory.isFull[i] && inventory.slots[i].transform.GetChild(0).tag == "lever"){
                        slot = inventory.slots[i].transform;
                        leverSlot = i;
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
