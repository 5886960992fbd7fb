/*
 * Signs the player in to Google Play Games and reports achievements and leaderboard scores based
 * on the counts SaveManager stores. A failed login stores its Unix time in PlayerPrefs, and
 * Connection skips new attempts until four hours have passed. After each game, Global calls
 * CheckResults. It reads the totals from Global.save, unlocks an achievement when a total lands
 * exactly on a milestone, and submits win or loss counts to leaderboards. Report drops
 * already-unlocked achievements, offline users and IDs of the wrong length before calling the
 * Social API.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using GooglePlayGames;

public class GooglePlay : MonoBehaviour
{
	public enum ReportType
	{
		None,
		Leaderboard,
		Achievements
	}

	public enum GoogleMode
	{
		None,
		Leaderboard,
		Achievements
	}

	/// <summary>
	/// Report drops any ID that is not exactly this many characters long.
	/// </summary>
	private const int ID_LENGTH = 18;
	private int nowTime;
	private int lastTime;
	/// <summary>
	/// Four hours in seconds: 4 × 60 × 60 = 14400.
	/// </summary>
	private int maxTimeBeforeRequest = 4 * 60 * 60;

	void Start ()
	{
		PlayGamesPlatform.Activate ();
		ForceLogin ();

		Global.googlePlay = this;
	}
	
	public void Connection ()
	{
		// Whole seconds since the Unix epoch, truncated to int.
		nowTime = (int)(DateTime.UtcNow.Subtract (new DateTime (1970, 1, 1))).TotalSeconds;
		lastTime = PlayerPrefs.GetInt ("LAST_TIME_GOOGLE_PLAY_FAILED", 0);
		// Example: a failure stored at 1000 with now at 5000 gives 4000 < 14400, so the retry
		// waits another 10400 seconds; a stored 0 means no failure has been recorded.
		if (lastTime != 0 && (nowTime - lastTime) < maxTimeBeforeRequest) {
			if(Global.debug){
				print (string.Format ("It miss '{0}' seconds before retry connection", (maxTimeBeforeRequest - (nowTime - lastTime))));
			}
			return;
		}
		ForceLogin ();
	}

	private void ForceLogin ()
	{
		nowTime = (int)(DateTime.UtcNow.Subtract (new DateTime (1970, 1, 1))).TotalSeconds;
		if (Global.debug) {
			print ("Try to login...");
		}
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				UserState state = Social.localUser.state;
				if (Global.debug) {
					print ("Login state : " + state);
				}
				// A successful callback can still leave the user offline, and that case is
				// recorded as a failure too.
				if (state != UserState.Offline) {
					if (Global.debug) {
						print ("Login success.");
					}
				} else {
					if (Global.debug) {
						print ("Login failed.");
					}
					PlayerPrefs.SetInt ("LAST_TIME_GOOGLE_PLAY_FAILED", nowTime);
				}
			} else {
				if (Global.debug) {
					print ("Login failed.");
				}
				PlayerPrefs.SetInt ("LAST_TIME_GOOGLE_PLAY_FAILED", nowTime);
			}
		});
	}

	public void Report (ReportType type, string id, int score = -1)
	{
		// Only achievements are ever marked as sent, so leaderboard IDs pass this check.
		if (IsSend (id)) {
			return;
		}

		if (!IsOnline ()) {
			if (Global.debug) {
				print (string.Format ("You aren't logged to report '{0}' with the ID '{1}'.", type, id));
			}
			return;
		}
		if (id == null || id.Length != ID_LENGTH) {
			if (Global.debug) {
				print (string.Format ("The ID for the '{0}' isn't a valid ID ('{1}').", type, id));
			}
			return;
		}
		switch (type) {
		case ReportType.Leaderboard:
			// Zero and negative scores are not submitted, including the default of -1.
			if (score <= 0) {
				return;
			}
			Social.ReportScore (score, id, (success) => {
				if (success) {
					if (Global.debug) {
						print (string.Format ("The score '{0}' has been reported to the leaderboard '{1}'.", score, id));
					}
					return;
				}
				if (Global.debug) {
					print (string.Format ("ERROR: The score '{0}' hasn't been reported to the leaderboard '{1}'.", score, id));
				}
			});
			break;
		case ReportType.Achievements:
			// Progress of 100 unlocks the achievement outright.
			Social.ReportProgress (id, 100.0f, (success) => {
				if (success) {
					if (Global.debug) {
						print (string.Format ("The achievment '{0}' has been reported.", id));
					}
					// The unlock is recorded only after the platform confirms it, keyed in
					// PlayerPrefs by the achievement ID itself.
					SetIdSend (id);
					return;
				}
				if (Global.debug) {
					print (string.Format ("ERROR: The achievment '{0}' hasn't been reported.", id));
				}
			});
			break;
		}
	}

	private bool IsOnline ()
	{
		bool isLogged = Social.localUser.state != UserState.Offline;
		if (Global.debug) {
			print (string.Format ("Checking if the user is logged. Result: '{0}'", isLogged));
		}
		return isLogged;
	}

	public void ShowLeaderboard ()
	{
		Social.ShowLeaderboardUI ();
	}

	public void ShowAchievements ()
	{
		Social.ShowAchievementsUI ();
	}

	public void Logout ()
	{
		((PlayGamesPlatform)Social.Active).SignOut ();
	}

	public void CheckResults (int level, bool hasWin)
	{
		// Global saves the result through SaveManager before calling this, so every check sees
		// totals that already include the current game.
		CheckPlayedGames ();
		CheckWonGames ();
		CheckLostGames ();
		CheckLeaderboard (level, hasWin);
	}

	private void CheckPlayedGames ()
	{
		int totalPlayedGames = Global.save.GetTotalGames ();
		// Totals are compared for equality, so each milestone is considered only on the game that
		// brings the total to it.
		switch (totalPlayedGames) {
		case 1:
			Report (ReportType.Achievements, GoogleID.PlayGames_1);
			break;
		case 5:
			Report (ReportType.Achievements, GoogleID.PlayGames_5);
			break;
		case 20:
			Report (ReportType.Achievements, GoogleID.PlayGames_20);
			break;
		}
	}

	private void CheckWonGames ()
	{
		int totalWonGames = Global.save.GetTotalWon ();
		switch (totalWonGames) {
		case 1:
			Report (ReportType.Achievements, GoogleID.WinGames_1);
			break;
		case 5:
			Report (ReportType.Achievements, GoogleID.WinGames_5);
			break;
		}
	}

	private void CheckLostGames ()
	{
		int totalLostGames = Global.save.GetTotalLost ();
		switch (totalLostGames) {
		case 1:
			Report (ReportType.Achievements, GoogleID.LostGames_1);
			break;
		case 5:
			Report (ReportType.Achievements, GoogleID.LostGames_5);
			break;
		case 20:
			Report (ReportType.Achievements, GoogleID.LostGames_20);
			break;
		case 50:
			Report (ReportType.Achievements, GoogleID.LostGames_50);
			break;
		case 100:
			Report (ReportType.Achievements, GoogleID.LostGames_100);
			break;
		}
	}

	private void CheckLeaderboard (int level, bool hasWin)
	{
		string id = GoogleID.GetLeaderboardByLevel (level);
		// Levels without their own board also skip the global won or lost submission below.
		if (string.IsNullOrEmpty (id)) {
			return;
		}

		if (hasWin) {
			int globalWon = Global.save.GetTotalWon ();
			int localWon = Global.save.GetWonGamesByLevel (level);
			// Values are counts: e.g. the third win overall that is also the first win on level 2
			// submits 3 to the global board and 1 to the level board.
			Report (ReportType.Leaderboard, GoogleID.Leaderboard_Won, globalWon);
			Report (ReportType.Leaderboard, id, localWon);
		} else {
			int globalLost = Global.save.GetTotalLost ();
			int localLost = Global.save.GetLostGamesByLevel (level);
			Report (ReportType.Leaderboard, GoogleID.Leaderboard_Lost, globalLost);
			Report (ReportType.Leaderboard, id, localLost);
		}
	}

	/// <summary>
	/// Note: Used to mark achievements
	/// </summary>
	private void SetIdSend (string id)
	{
		PlayerPrefs.SetInt (id, 1);
	}

	/// <summary>
	/// Return true if the ID was saved with a success
	/// </summary>
	private bool IsSend (string id)
	{
		// Missing keys read as 0, so an unknown ID counts as not yet sent.
		return PlayerPrefs.GetInt (id, 0) == 1;
	}
}
