/*
 * While key 1 is held down together with a number key from 2 to 8, moves Player to the matching
 * room marker: 2 goes to room1 and so on up to 8 for room7.
 */
using UnityEngine;

public class WarpGod : MonoBehaviour
{

    public Transform Player;
    public Transform room1;
    public Transform room2;
    public Transform room3;
    public Transform room4;
    public Transform room5;
    public Transform room6;
    public Transform room7;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        //1 for Dev tools//
        if (Input.GetKey(KeyCode.Alpha1) && Input.GetKey(KeyCode.Alpha2))
        {
            // GetKey reports held keys, so Player is put back on the marker every frame the pair
            // stays down.
            Player.position = room1.position;
        }

        // These checks are not exclusive. If 1, 2 and 8 are all held, each matching check runs in
        // order and Player ends at room7.
        if (Input.GetKey(KeyCode.Alpha1) && Input.GetKey(KeyCode.Alpha3))
        {
            Player.position = room2.position;
        }

        if (Input.GetKey(KeyCode.Alpha1) && Input.GetKey(KeyCode.Alpha4))
        {
            Player.position = room3.position;
        }

        if (Input.GetKey(KeyCode.Alpha1) && Input.GetKey(KeyCode.Alpha5))
        {
            Player.position = room4.position;
        }

        if (Input.GetKey(KeyCode.Alpha1) && Input.GetKey(KeyCode.Alpha6))
        {
            Player.position = room5.position;
        }

        if (Input.GetKey(KeyCode.Alpha1) && Input.GetKey(KeyCode.Alpha7))
        {
            Player.position = room6.position;
        }

        if (Input.GetKey(KeyCode.Alpha1) && Input.GetKey(KeyCode.Alpha8))
        {
            Player.position = room7.position;
        }
    }

}
