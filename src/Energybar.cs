using UnityEngine;

/// <summary>
/// Holds no behaviour, and the stamina bar logic lives in staminabar.
/// </summary>
public class Energybar : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
