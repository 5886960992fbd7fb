/*
 * Acts on the triggers the player enters, by tag: hazards and limits end the game, the door wins,
 * and coins are counted, sounded and removed.
 */
using UnityEngine;

public class PlayerActions : MonoBehaviour
{
	void OnTriggerEnter2D (Collider2D obj)
	{
		switch (obj.transform.tag) {
		case "DeathObject":
		case "DeathLimit":
			Global.GameOver ();
			break;
		case "Door":
			Global.Win ();
			break;
		case "Coin":
			if(Global.save != null)
			{
				Global.save.AddCoins();
			}
			Global.sound.PlayCoin();
			Destroy(obj.gameObject);
			break;
		}
	}

}
