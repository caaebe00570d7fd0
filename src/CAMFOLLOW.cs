/*
 * Keeps the camera on the player's x and y while holding its own z. It also draws four red guide
 * lines in the Scene view at the xmap, xmap2, ymap and ymap2 offsets.
 */
using UnityEngine;

public class CAMFOLLOW : MonoBehaviour
{
    [SerializeField] public Transform player;
    public bool cammoving;
    public float xmap;
    public float xmap2;
    public float ymap;
    public float ymap2;


    void Start()
    {
        cammoving = true;
    }

    /// <summary>
    /// LateUpdate runs after this frame's movement, so the camera copies the player's final
    /// position.
    /// </summary>
    void LateUpdate()
    {
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(new Vector3(transform.position.x + xmap, transform.position.y), new Vector3(1, 100));
        Gizmos.DrawWireCube(new Vector3(transform.position.x + xmap2, transform.position.y), new Vector3(1, 100));
        Gizmos.DrawWireCube(new Vector3(transform.position.x, transform.position.y + ymap), new Vector3(100, 1));
        Gizmos.DrawWireCube(new Vector3(transform.position.x, transform.position.y + ymap2), new Vector3(100, 1));
    }
}
