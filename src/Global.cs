/*
 * Holds game-wide state in static fields, plus the static entry points that move play between
 * menu, levels, loss and win. Components such as AdMob, SaveManager and SoundManager assign
 * themselves to these fields when they start, and the methods here depend on those objects being
 * present. The Global object survives scene loads. GameOver and Win record the result through
 * SaveManager and GooglePlay before showing the loss panel, or the win alert and an ad.
 */
using UnityEngine;
using System.Collections;

public class Global : MonoBehaviour
{
	public static float deltaTime;
	public static float fixedTime;
	public static int currentLevel = 1;
	public static bool debug;
	public static bool isStarted;
	public static bool isGameOver;
	public static bool isMenu = true;
	public static bool isPaused;
	public static int score;
	public static int life = 3;
	public static PlayerMovement playerMovement;
	public static PlayerStats playerStats;
	public static GameOverMenu gameOverMenu;
	public static Analytics analytics;
	public static GooglePlay googlePlay;
	public static SaveManager save;
	public static AdMob admob;
	public static MoreOptionsMenu moreOptionsMenu;
	public static SoundManager sound;
	public static AlertMessage alert;
	public static GameObject player;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	void Start ()
	{
		if (Analytics.instance) {
			Analytics.instance.LogScreen ("Main Menu");
		}
	}
	
	void Update ()
	{
		// Cached once per frame so other code can read the values through these statics.
		deltaTime = Time.deltaTime;
		fixedTime = Time.fixedTime;
	}

	public static void StartGame (int level)
	{
		// Restores normal speed in case a pause or loss left time frozen.
		Time.timeScale = 1;
		alert.ShowLoading ();
		isMenu = false;
		isGameOver = false;
		currentLevel = level;
		// Scenes are named "Level" plus the number; if no such scene is in the build, for example
		// past the last level, the menu loads instead.
		if (Application.CanStreamedLevelBeLoaded ("Level" + level)) {
			if (Analytics.instance) {
				Analytics.instance.LogScreen ("Level " + level);
			}
			currentLevel = level;
			Application.LoadLevel ("Level" + level);
		} else {
			Application.LoadLevel ("Menu");
		}
	}

	public static void GameOver ()
	{
		isStarted = false;
		isGameOver = true;
		// Saving and Play Games reporting are skipped when those components haven't registered.
		if (save != null) {
			save.AddLostGamesByLevel (currentLevel);
		}
		if (googlePlay != null) {
			googlePlay.CheckResults (currentLevel, false);
		}
		gameOverMenu.Show ();
	}

	public static void Win ()
	{
		alert.ShowWinGameAlert ();
		if (save != null) {
			save.AddWonGamesByLevel (currentLevel);
		}
		if (googlePlay != null) {
			googlePlay.CheckResults (currentLevel, true);
		}
		admob.Show ();
	}

	public static void Reload ()
	{
		isMenu = false;
		isGameOver = false;
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
		// The integer Range excludes its maximum, so rolls run from 0 to 98; 65 to 98 is 34 of 99
		// values, so an ad shows on about 34% of reloads.
		if (Random.Range (0, 99) >= 65) {
			admob.Show ();
		}
		if (Analytics.instance) {
			Analytics.instance.LogScreen ("Level " + currentLevel);
		}
	}

	public static void TogglePause ()
	{
		if (isPaused) {
			isPaused = false;
			Time.timeScale = 1;
		} else {
			isPaused = true;
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Measures unscaled time, so it still advances while Time.timeScale is 0.
	/// </summary>
	public static IEnumerator WaitForRealSeconds (float time)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time) {
			yield return null;
		}
	}
}
