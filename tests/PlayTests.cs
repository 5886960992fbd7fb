using System.Linq;
using System.Threading;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void OnScreenButtonsMoveThePlayer ()
	{
		LoadLevel1 ();
		PlayerMovement movement = Global.playerMovement;
		Program.Send ("MoveRight", "OnMouseDown");
		Program.Send ("Jump", "OnMouseDown");
		// One frame runs FixedUpdate: x becomes 1 times speed, and y was 0, so the jump sets
		// jumpSpeed.
		Host.Frame ();
		Assert.Equal (new Vector2 (movement.speed, movement.jumpSpeed), movement.rigidbody2D.velocity);
		Program.Send ("MoveRight", "OnMouseUp");
		Program.Send ("MoveLeft", "OnMouseDown");
		Host.Frame ();
		Assert.Equal (-movement.speed, movement.rigidbody2D.velocity.x);
	}

	[Fact]
	public void CameraFollowsPlayerNotBelowStart ()
	{
		LoadLevel1 ();
		Global.player.transform.position = new Vector3 (3f, 4f, 0f);
		Host.Frame ();
		Assert.Equal (new Vector3 (3f, 4f, -10f), Camera.main.transform.position);
		Global.player.transform.position = new Vector3 (5f, -6f, 0f);
		Host.Frame ();
		// The camera follows x and y at z -10, but a player y of -6 leaves the camera at y 0.
		Assert.Equal (new Vector3 (5f, 0f, -10f), Camera.main.transform.position);
	}

	[Fact]
	public void CoinIsCountedSoundedAndRemoved ()
	{
		LoadLevel1 ();
		Program.Touch ("Coin");
		Assert.Equal (1, Global.save.GetCoins ());
		Assert.True (Logged ("Sound coin"));
		Assert.Null (GameObject.Find ("Coin"));
	}

	[Fact]
	public void DeathCountsLossShowsMenuAndReloadsOnTouch ()
	{
		LoadLevel1 ();
		Program.Touch ("Spikes");
		Assert.Equal (1, Global.save.GetLostGamesByLevel (1));
		Assert.Equal (1, Global.save.GetTotalLost ());
		Assert.Equal (1, Global.save.GetTotalGames ());
		Assert.Contains (GoogleID.LostGames_1, ((PlayGamesPlatform)Social.Active).unlocked);
		GameObject menu = GameObject.Find ("GameOver");
		// GameTest sets life to 3, so one death leaves 2.
		Assert.Equal ("2", menu.transform.FindChild ("LifeText").GetComponent<TextMesh> ().text);
		Assert.Null (GameObject.Find ("MobileButtons"));
		// Real time must pass: Time.realtimeSinceStartup follows a stopwatch that Host.Frame does
		// not move.
		Thread.Sleep (1100);
		Program.Frames (2);
		Assert.Equal (new Vector3 (0f, 0f, 1f), menu.transform.localPosition);
		Input.touches.Add (new Touch { phase = TouchPhase.Began });
		Host.Frame ();
		Assert.False (menu);
		Assert.NotNull (GameObject.Find ("GameOver"));
	}

	[Fact]
	public void DoorShowsWinAlertPausesCountsAndShowsAd ()
	{
		LoadLevel1 ();
		Program.Touch ("Door");
		Text message = GameObject.Find ("WinGame").transform.FindChild ("Panel").FindChild ("Text").GetComponent<Text> ();
		Assert.False (string.IsNullOrEmpty (message.text));
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1, Global.save.GetWonGamesByLevel (1));
		Assert.Equal (1, Global.save.GetTotalWon ());
		Assert.Equal (1, Global.save.GetTotalGames ());
		Assert.Contains (GoogleID.WinGames_1, ((PlayGamesPlatform)Social.Active).unlocked);
		Assert.Equal (1, InterstitialAd.shown);
	}

	/// <summary>
	/// Builds the trap while inactive so that no component wakes while parts are added, since
	/// AddComponent wakes only on an active object; SetActive(true) then wakes TrapManager with its
	/// fields already set. With body false there is no Rigidbody2D, and a null or destroyed target
	/// gives a null ObjectToAction.
	/// </summary>
	private static TrapManager Trap (TrapTypes type, TrapEnableType enableType, GameObject target, bool body = true)
	{
		GameObject trap = Scenes.Make ("Trap");
		trap.SetActive (false);
		if (body) {
			trap.AddComponent<Rigidbody2D> ();
		}
		trap.AddComponent<BoxCollider2D> ();
		trap.AddComponent<Renderer> ();
		TrapManager manager = trap.AddComponent<TrapManager> ();
		manager.type = type;
		manager.enableType = enableType;
		manager.ObjectToAction = target ? target.transform : null;
		trap.SetActive (true);
		return manager;
	}

	[Fact]
	public void TrapsFireTheirOwnWayAndDeathLimitRemovesThem ()
	{
		LoadLevel1 ();
		TrapManager falling = Trap (TrapTypes.Falling, TrapEnableType.Collision, null);
		Assert.True (falling.rigidbody2D.isKinematic);
		falling.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D ());
		Assert.False (falling.rigidbody2D.isKinematic);

		GameObject box = Scenes.Make ("Box");
		TrapManager invisible = Trap (TrapTypes.InvisibleBox, TrapEnableType.Trigger, box);
		Assert.False (box.activeSelf);
		invisible.gameObject.SendMessage ("OnTriggerEnter2D", Global.player.GetComponent<Collider2D> ());
		Assert.True (box.activeSelf);
		Assert.True (Logged ("Sound box"));
		TrapManager bodiless = Trap (TrapTypes.InvisibleBox, TrapEnableType.Collision, null, false);
		// Without a Rigidbody2D the trap itself stays hidden until a collision shows it.
		Assert.False (bodiless.renderer.enabled);
		bodiless.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D ());
		Assert.True (bodiless.renderer.enabled);

		GameObject fireball = Scenes.Make ("FireBall");
		fireball.AddComponent<Renderer> ();
		MoveTo moveTo = fireball.AddComponent<MoveTo> ();
		moveTo.time = 1f;
		moveTo.position = new Vector3 (1f, 0f, 0f);
		TrapManager moving = Trap (TrapTypes.MoveTo, TrapEnableType.None, fireball);
		Switch button = moving.gameObject.AddComponent<Switch> ();
		button.up = Scenes.Make ("Up");
		button.down = Scenes.Make ("Down");
		// The Switch joined an already active object, so it is awake but not started; this frame
		// runs its Start before the collision.
		Host.Frame ();
		moving.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D ());
		Assert.False (button.up.activeSelf);
		Assert.True (button.down.activeSelf);
		Assert.True (fireball.activeSelf);
		Assert.True (Logged ("Sound fireball"));
		// Two frames of 0.02 s move the fireball toward x 1.
		Program.Frames (2);
		Assert.True (fireball.transform.position.x > 0f);

		Collider2D limit = Scenes.Make ("Limit", "DeathLimit").AddComponent<BoxCollider2D> ();
		// Touching the DeathLimit object removes the invisible trap's box and the falling trap
		// itself.
		invisible.gameObject.SendMessage ("OnTriggerEnter2D", limit);
		Assert.False (box);
		falling.gameObject.SendMessage ("OnTriggerEnter2D", limit);
		Assert.False (falling);
	}

	[Fact]
	public void MoveToGoesOutWaitsComesBackAndHides ()
	{
		GameObject platform = Scenes.Make ("Platform");
		Renderer renderer = platform.AddComponent<Renderer> ();
		MoveTo moveTo = platform.AddComponent<MoveTo> ();
		moveTo.time = 0.2f;
		moveTo.position = new Vector3 (2f, 0f, 0f);
		Host.Frame ();
		moveTo.StartAnimation ();
		// Five frames are 0.1 s, half of the 0.2 s move, when the animation is started again.
		Program.Frames (5);
		moveTo.StartAnimation ();
		Program.Frames (7);
		// Twelve frames in all give about 0.24 s of game time, past the 0.2 s move, so the
		// platform has arrived.
		Assert.Equal (new Vector3 (2f, 0f, 0f), platform.transform.position);
		Program.Frames (40);
		// Forty more frames, 0.8 s, let it wait, come back to its start and turn its renderer off.
		Assert.Equal (Vector3.zero, platform.transform.position);
		Assert.False (renderer.enabled);

		moveTo.StartAnimation (true);
		Program.Frames (12);
		Assert.False (platform);
	}

	[Fact]
	public void SignInStampsFailureAndConnectionWaitsFourHours ()
	{
		Assert.Equal (UserState.Online, Social.localUser.state);
		PlayGamesPlatform.signInFails = true;
		GooglePlay play = Scenes.Make ("Play").AddComponent<GooglePlay> ();
		Host.Frame ();
		int stamp = PlayerPrefs.GetInt ("LAST_TIME_GOOGLE_PLAY_FAILED", 0);
		Assert.NotEqual (0, stamp);
		PlayGamesPlatform.signInFails = false;
		play.Connection ();
		Assert.Equal (UserState.Offline, Social.localUser.state);
		// Moves the stamp four hours earlier, 4 * 60 * 60 = 14400 seconds, so the failure now
		// looks old enough to try again.
		PlayerPrefs.SetInt ("LAST_TIME_GOOGLE_PLAY_FAILED", stamp - 4 * 60 * 60);
		play.Connection ();
		Assert.Equal (UserState.Online, Social.localUser.state);
		play.Logout ();
		Assert.Equal (UserState.Offline, Social.localUser.state);
	}

	[Fact]
	public void ResultsUnlockAchievementsAndSendScores ()
	{
		PlayGamesPlatform platform = (PlayGamesPlatform)Social.Active;
		Global.save.AddWonGamesByLevel (1);
		Global.googlePlay.CheckResults (1, true);
		// One won game unlocks the play and win achievements in this order, and 1 goes to
		// Leaderboard_Won and Leaderboard_1.
		Assert.Equal (new [] { GoogleID.PlayGames_1, GoogleID.WinGames_1 }, platform.unlocked);
		Assert.Equal (1, platform.scores [GoogleID.Leaderboard_Won]);
		Assert.Equal (1, platform.scores [GoogleID.Leaderboard_1]);
	}

	[Fact]
	public void ReportDropsConfirmedInvalidZeroAndSignedOut ()
	{
		GooglePlay play = Global.googlePlay;
		// Cleared so that only this test's lines are compared.
		Host.lines.Clear ();
		play.Report (GooglePlay.ReportType.Achievements, GoogleID.LostGames_5);
		// This repeat of an achievement already reported writes no line.
		play.Report (GooglePlay.ReportType.Achievements, GoogleID.LostGames_5);
		play.Report (GooglePlay.ReportType.Achievements, "TOO_SHORT_ID");
		play.Report (GooglePlay.ReportType.Leaderboard, GoogleID.Leaderboard_2, 0);
		Global.save.AddLostGamesByLevel (3);
		play.CheckResults (3, false);
		play.Logout ();
		play.Report (GooglePlay.ReportType.Leaderboard, GoogleID.Leaderboard_2, 5);
		Assert.Equal (new [] {
			"Play Games achievement " + GoogleID.LostGames_5 + ": True",
			"Play Games achievement " + GoogleID.PlayGames_1 + ": True",
			"Play Games achievement " + GoogleID.LostGames_1 + ": True"
		}, Host.lines.ToArray ());
	}
}
