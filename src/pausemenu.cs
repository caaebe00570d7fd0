using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty placeholder with no behaviour.
/// </summary>
public class pausemenu : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame

    void Update()
    {

    }
}
