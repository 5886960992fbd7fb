// Stand-in for the engine's Social API: each call is handed on to Social.Active, the platform that
// a plug-in activates.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public enum UserState
	{
		Online,
		Offline,
	}

	public interface ILocalUser
	{
		UserState state { get; }

		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore (long score, string board, Action<bool> callback);

		void ReportProgress (string achievementID, double progress, Action<bool> callback);

		void ShowLeaderboardUI ();

		void ShowAchievementsUI ();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Null until a platform is activated, so calls here throw before that; the engine falls
		/// back to a default platform.
		/// </summary>
		public static ISocialPlatform Active;

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Active.ReportScore (score, board, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress (achievementID, progress, callback);
		}

		public static void ShowLeaderboardUI ()
		{
			Active.ShowLeaderboardUI ();
		}

		public static void ShowAchievementsUI ()
		{
			Active.ShowAchievementsUI ();
		}
	}
}
