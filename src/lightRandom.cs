/*
 * Picks one light animation at start. The int Random.Range excludes its upper bound, so light is
 * 1, 2 or 3, each with a one in three chance.
 */
using UnityEngine;

public class lightRandom : MonoBehaviour {

    private int light;
    Animator anim;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        light = Random.Range(1,4);

        if (light == 1)
        {
            anim.SetTrigger("light1");
        }

        if (light == 2)
        {
            anim.SetTrigger("light2");
        }

        if (light == 3||light == 4)
        {
            anim.SetTrigger("light3");
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
