/*
 * Turns on-screen touch buttons into player input: pressing sets jump or a horizontal direction of
 * +1 or -1 on the shared PlayerMovement, and releasing resets it to false or 0.
 */
using UnityEngine;

public class GuiButtonPlayer : MonoBehaviour
{
	public Type type;

	void OnMouseDown ()
	{
		switch (type) {
		case Type.Jump:
			Global.playerMovement.jump = true;
			break;
		case Type.MoveRight:
			Global.playerMovement.movement = 1;
			break;
		case Type.MoveLeft:
			Global.playerMovement.movement = -1;
			break;
		}
	}

	void OnMouseUp ()
	{
		switch (type) {
		case Type.Jump:
			Global.playerMovement.jump = false;
			break;
		case Type.MoveRight:
			Global.playerMovement.movement = 0;
			break;
		case Type.MoveLeft:
			Global.playerMovement.movement = 0;
			break;
		}
	}

	public enum Type
	{
		None,
		Jump,
		MoveRight,
		MoveLeft}
}
