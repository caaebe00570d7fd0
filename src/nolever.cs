using UnityEngine;

/// <summary>
/// Holds no behaviour, so adding it has no effect on a GameObject.
/// </summary>
public class nolever : MonoBehaviour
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
