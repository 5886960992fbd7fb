/*
 * Runs the action chosen by the inspector-set type when the player releases a click on this
 * object: starting a level, pausing, reloading, quitting to the menu, showing an ad or Play Games
 * screens, toggling options, or dismissing an alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsEvent : MonoBehaviour
{
	public ButtonTypes type;
	private int level;

	void OnMouseUp ()
	{
		switch (type) {
		case ButtonTypes.Start:
			// Start buttons carry their level after the first five characters of the object name,
			// e.g. "Level3" gives 3; a non-numeric remainder does nothing, and a name shorter than
			// five characters throws.
			if (int.TryParse (transform.name.Substring(5), out level)) {
				Global.StartGame (level);
			}
			break;
		case ButtonTypes.Pause:
			Global.TogglePause ();
			break;
		case ButtonTypes.Reload:
			Application.LoadLevel (Application.loadedLevel);
			break;
		case ButtonTypes.Quit:
			// Time scale is reset because pause or game over may have left it at 0.
			Time.timeScale = 1;
			Destroy (GameObject.Find ("Global"));
			Application.LoadLevel ("Menu");
			break;
		case ButtonTypes.Ads:
			Global.admob.Show ();
			break;
		case ButtonTypes.Leaderboard:
			Global.googlePlay.ShowLeaderboard ();
			break;
		case ButtonTypes.Achievement:
			Global.googlePlay.ShowAchievements ();
			break;
		case ButtonTypes.MoreOption:
			Global.moreOptionsMenu.Toggle ();
			break;
		case ButtonTypes.OtherGames:
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		case ButtonTypes.HideAlert:
			Global.alert.HideCurrentAlert ();
			break;
		}
	}

	/// <summary>
	/// Performs the same steps as the Quit case, for callers outside OnMouseUp.
	/// </summary>
	public void GoBackMenu ()
	{
		Time.timeScale = 1;
		Destroy (GameObject.Find ("Global"));
		Application.LoadLevel ("Menu");
	}
}
