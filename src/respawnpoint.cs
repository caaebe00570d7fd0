/*
 * Teleports the assigned player's transform to Resposition when respawn is called.
 */
using UnityEngine;

public class respawnpoint : MonoBehaviour
{
    [SerializeField] public Rigidbody2D player;
    [SerializeField] public Transform Resposition;

    public void respawn()
    {
        player.transform.position = Resposition.position;
    }
}
