using UnityEngine;
using UnityEngine.SceneManagement;

public class GameObjectActive : MonoBehaviour {
    public GameObject otherButton;
    public GameObject scoreBackButton;
    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame

    void Update () {
		
	}
    /// <summary>
    /// Shows the score back button and hides the other button. enable reverses this.
    /// </summary>
    public void disable()
    {
 
        scoreBackButton.active = true;
        otherButton.active = false;
    }
    public void enable()
    {
        
        scoreBackButton.active = false;
        otherButton.active = true;
    }
}
