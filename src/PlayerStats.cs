/*
 * Registers the player object and this component in Global when it wakes.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
	void Awake ()
	{
		Global.player = this.gameObject;
		Global.playerStats = this;
	}
}
