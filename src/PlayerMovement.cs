using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
	public float speed = 5f;
	public float jumpSpeed = 10f;
	/// <summary>
	/// Set by the on-screen buttons: jump while held, movement -1, 0 or 1.
	/// </summary>
	public bool jump;
	public int movement;

	void Awake ()
	{
		Global.playerMovement = this;
	}

	/// <summary>
	/// A jump starts only while the body is neither rising nor falling.
	/// </summary>
	void FixedUpdate ()
	{
		Vector2 velocity = rigidbody2D.velocity;
		velocity.x = movement * speed;
		if (jump && velocity.y == 0) {
			velocity.y = jumpSpeed;
		}
		rigidbody2D.velocity = velocity;
	}
}
