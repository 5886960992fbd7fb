using System;
using System.Linq;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine anew, with the menu loaded and one frame run, as the game starts.
/// </summary>
public abstract class GameTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test; without it, these
	/// statics would carry one test's changes into the next.
	/// </summary>
	protected GameTest ()
	{
		Host.Reset ();
		Global.isPaused = false;
		Global.life = 3;
		PlayGamesPlatform.signInFails = false;
		InterstitialAd.shown = 0;
		Scenes.Start ();
		Host.Frame ();
	}

	protected static void Click (ButtonTypes type, string name = "Button")
	{
		Scenes.Button (type, name).SendMessage ("OnMouseUp");
	}

	protected static void LoadLevel1 ()
	{
		Application.LoadLevel ("Level1");
		// This frame runs Start on the new scene's components, as Host.Frame does for each
		// component not started yet.
		Host.Frame ();
	}

	protected static bool Logged (string text)
	{
		return Host.lines.Any (line => line.Contains (text));
	}
}

public class Marker : MonoBehaviour
{
	public static int woken;

	void Awake ()
	{
		woken++;
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void StartButtonShowsLoadingLogsScreenAndLoadsLevel ()
	{
		// The count of 1 holds only if the loading alert is inactive here: AddComponent wakes at
		// once on an active object, and a woken component never wakes again. woken is static, so
		// it is cleared next.
		Global.alert.LoadingAlert.AddComponent<Marker> ();
		Marker.woken = 0;
		Program.Send ("Level1", "OnMouseUp");
		Assert.Equal (1, Marker.woken);
		Assert.True (Logged ("cd=Level+1&"));
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (GameObject.Find ("Player"));
	}

	[Fact]
	public void StartButtonWithoutNumberStartsNothingAndLevelWithoutSceneLoadsMenu ()
	{
		GameObject menuButton = GameObject.Find ("Level1");
		Click (ButtonTypes.Start, "LevelX");
		// A held GameObject converts to false once destroyed, so this shows that the name without
		// a number loaded nothing, and the next check shows that Level9 destroyed the menu.
		Assert.True (menuButton);
		Click (ButtonTypes.Start, "Level9");
		Assert.False (menuButton);
		Assert.Equal (0, Application.loadedLevel);
		Assert.NotNull (GameObject.Find ("Level1"));
	}

	[Fact]
	public void PauseButtonPausesThenResumes ()
	{
		GameObject pause = Scenes.Button (ButtonTypes.Pause, "Pause");
		pause.SendMessage ("OnMouseUp");
		Assert.True (Global.isPaused);
		Assert.Equal (0f, Time.timeScale);
		pause.SendMessage ("OnMouseUp");
		Assert.False (Global.isPaused);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void ReloadButtonLoadsTheLevelAgain ()
	{
		LoadLevel1 ();
		GameObject player = Global.player;
		Click (ButtonTypes.Reload);
		Assert.False (player);
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (GameObject.Find ("Player"));
	}

	[Fact]
	public void QuitButtonAndGoBackMenuReturnToMenu ()
	{
		Action[] quits = {
			() => Click (ButtonTypes.Quit),
			() => Scenes.Button (ButtonTypes.None, "Back").GetComponent<ButtonsEvent> ().GoBackMenu ()
		};
		foreach (Action quit in quits) {
			LoadLevel1 ();
			// Set to 0 first, so the check for 1 shows that each way of quitting restores the time
			// scale.
			Time.timeScale = 0;
			GameObject global = GameObject.Find ("Global");
			quit ();
			Assert.Equal (1f, Time.timeScale);
			Assert.False (global);
			Assert.Equal (0, Application.loadedLevel);
			Assert.NotNull (GameObject.Find ("Global"));
		}
	}

	[Fact]
	public void AdsButtonShowsAnAdAndLoadsTheNext ()
	{
		Click (ButtonTypes.Ads);
		Click (ButtonTypes.Ads);
		Assert.Equal (2, InterstitialAd.shown);
	}

	[Fact]
	public void LeaderboardAndAchievementButtonsOpenTheirScreens ()
	{
		Click (ButtonTypes.Leaderboard);
		Assert.True (Logged ("Play Games leaderboards"));
		Click (ButtonTypes.Achievement);
		Assert.True (Logged ("Play Games achievements"));
	}

	[Fact]
	public void MoreOptionButtonShowsThenHidesOptions ()
	{
		Program.Send ("MoreOption", "OnMouseUp");
		Assert.NotNull (GameObject.Find ("OtherGames"));
		Program.Send ("MoreOption", "OnMouseUp");
		// Find sees only objects active in the hierarchy, so null means the options are hidden
		// again.
		Assert.Null (GameObject.Find ("OtherGames"));
	}

	[Fact]
	public void OtherGamesButtonOpensStorePage ()
	{
		Click (ButtonTypes.OtherGames);
		Assert.True (Logged ("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio"));
	}

	[Fact]
	public void AlertShowsTextOnceAndHides ()
	{
		Global.alert.ShowMessage ("tip", "Hello", true);
		GameObject alert = GameObject.Find ("Alert");
		Assert.Equal ("Hello", alert.transform.FindChild ("Text").GetComponent<TextMesh> ().text);
		Global.alert.ShowMessage ("tip", "Hello", true);
		alert.transform.FindChild ("HideAlert").gameObject.SendMessage ("OnMouseUp");
		Assert.Null (GameObject.Find ("Alert"));
	}

	[Fact]
	public void AnalyticsLogsScreensAndStaysSingle ()
	{
		Assert.True (Logged ("cd=Main+Menu&"));
		Analytics first = Analytics.instance;
		GameObject second = Scenes.Make ("Second");
		second.AddComponent<Analytics> ();
		Assert.False (second);
		Assert.Same (first, Analytics.instance);
		LoadLevel1 ();
		Global.Reload ();
		Assert.True (Logged ("cd=Level+1&"));
	}
}
