/*
 * Acts as a pressure switch: a 2D collision disables its collider, swaps the up visual for the
 * down one, and starts the TrapManager on the same object.
 */
using UnityEngine;

public class Switch : MonoBehaviour
{
	public GameObject up;
	public GameObject down;

	public bool mustStay;
	public bool enable;

	private TrapManager trap;

	void Start ()
	{
		down.SetActive (false);
		trap = GetComponent<TrapManager> ();
	}

	
	void OnCollisionEnter2D (Collision2D obj)
	{
		BoxCollider2D collider = GetComponent<BoxCollider2D> ();
		// With the collider disabled, later contacts can't trigger the trap again.
		collider.enabled = false;
		up.SetActive (false);
		down.SetActive (true);
		trap.StartTrap ();
	}
}
