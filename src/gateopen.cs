/*
 * In each physics step, tests whether the player overlaps a circle at playercheck. Update copies
 * that flag into the animator's playerfront bool.
 */
using UnityEngine;

public class gateopen : MonoBehaviour {

	Animator anim;
	public Transform playercheck;
	public float playerCheckRadius;
	public LayerMask whatIsPlayer;

	private bool isPlayerOn;

	void Start () {
		anim = GetComponent<Animator>();
	}
	
	void FixedUpdate () {
		
			isPlayerOn = Physics2D.OverlapCircle(playercheck.position,playerCheckRadius , whatIsPlayer);
		
	}
	void Update()
	{
		if (isPlayerOn == true)
		{
			anim.SetBool("playerfront", true);
		}
		else if(isPlayerOn == false)
		{
			anim.SetBool("playerfront", false);
		}
	}
}
