using UnityEngine;

/// <summary>
/// Each isFull entry marks whether the slot at the same index holds an item, so both arrays must be
/// the same length.
/// </summary>
public class Inventory : MonoBehaviour
{   
    // make sure slot is empty
    public bool[] isFull;
    public GameObject[] slots;

    // Start is called before the first frame update
    void Start()
    {
        isFull[0] = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
