// Plain stand-in for Google Play Games, a sign-in, leaderboard and achievement service: signing in
// succeeds unless signInFails is set; reports answer true only while signed in, are kept and
// write a line. No service is reached.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool signInFails;
		public Dictionary<string, long> scores = new Dictionary<string, long> ();
		public List<string> unlocked = new List<string> ();

		public UserState state { get; private set; } = UserState.Offline;

		public ILocalUser localUser {
			get { return this; }
		}

		public static PlayGamesPlatform Activate ()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform ();
			Social.Active = platform;
			return platform;
		}

		public void Authenticate (Action<bool> callback)
		{
			state = signInFails ? UserState.Offline : UserState.Online;
			callback (!signInFails);
		}

		public void SignOut ()
		{
			state = UserState.Offline;
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			bool online = state == UserState.Online;
			if (online) {
				scores [board] = score;
			}
			Host.Log (string.Format ("Play Games score {0} to {1}: {2}", score, board, online));
			callback (online);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			bool online = state == UserState.Online;
			if (online) {
				unlocked.Add (achievementID);
			}
			Host.Log (string.Format ("Play Games achievement {0}: {1}", achievementID, online));
			callback (online);
		}

		public void ShowLeaderboardUI ()
		{
			Host.Log ("Play Games leaderboards: " + string.Join (", ", scores));
		}

		public void ShowAchievementsUI ()
		{
			Host.Log ("Play Games achievements: " + string.Join (", ", unlocked));
		}
	}
}
