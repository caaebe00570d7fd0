using UnityEngine;

/// <summary>
/// Places this object at gamemaster.lastcheckpoint on start, so a reloaded scene resumes from the
/// checkpoint.
/// </summary>
public class playpos : MonoBehaviour
{
    gamemaster gm;
    // Start is called before the first frame update
    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GM").GetComponent<gamemaster>();
        transform.position = gm.lastcheckpoint;
    }
}
