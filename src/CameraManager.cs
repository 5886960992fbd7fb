/*
 * Moves the main camera to the player's x and y on every physics step, keeps the camera's own
 * depth, and never lets it drop below the height it started at.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	private Vector3 startPosition;
	private float maxDown;

	// Use this for initialization
	void Awake ()
	{
		startPosition = transform.position;
		maxDown = startPosition.y;
	}
	
	void FixedUpdate ()
	{
		Vector3 player = new Vector3 (Global.player.transform.position.x,
		                              Global.player.transform.position.y,
		                              Camera.main.transform.position.z);

		if (player.y < maxDown) {
			player.y = maxDown;
		}
		Camera.main.transform.position = player;
	}
}
