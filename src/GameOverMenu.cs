/*
 * On a loss, freezes game time, hides the mobile controls, takes one life and shows the remaining
 * count. After one real second it moves the panel into view, and after two more it reloads the
 * level. A touch at any point while the panel is showing reloads at once.
 */
using UnityEngine;
using System.Collections;

public class GameOverMenu : MonoBehaviour
{
	private TextMesh lifeText;
	private bool showing;

	void Awake ()
	{
		Global.gameOverMenu = this;
		lifeText = transform.FindChild ("LifeText").GetComponent<TextMesh> ();
	}

	void Update ()
	{
		if (!showing) {
			return;
		}
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				Global.Reload ();
			}
		}
	}

	public void Show ()
	{
		showing = true;
		Time.timeScale = 0;
		if (GameObject.FindGameObjectWithTag ("MobileButtons") != null) {
			GameObject.FindGameObjectWithTag ("MobileButtons").SetActive (false);
		}
		Global.life--;
		lifeText.text = Global.life.ToString ();
		StartCoroutine ("FadeIn");
	}

	private IEnumerator FadeIn ()
	{
		// Real-time waits are needed because timeScale is 0 here, so scaled waits would never
		// finish.
		yield return StartCoroutine (Global.WaitForRealSeconds (1f));
		transform.localPosition = new Vector3 (0f, 0f, 1f);
		StartCoroutine ("FadeOut");
	}

	private IEnumerator FadeOut ()
	{
		yield return StartCoroutine (Global.WaitForRealSeconds (2f));
		Global.Reload ();
	}
}
