/*
 * Holds the Play Games leaderboard and achievement identifiers that GooglePlay reads; each
 * achievement group matches the game counts at which GooglePlay reports it. GetLeaderboardByLevel
 * maps levels 1 and 2 to their own boards. For any other level it returns an empty string, and
 * GooglePlay then skips leaderboard reporting for that game.
 */
using UnityEngine;

public class GoogleID : MonoBehaviour
{
	public static string Leaderboard_Won = "YOUR_LEADERBOARD_W";
	public static string Leaderboard_Lost = "YOUR_LEADERBOARD_L";
	public static string Leaderboard_1 = "YOUR_LEADERBOARD_1";
	public static string Leaderboard_2 = "YOUR_LEADERBOARD_2";
	
	public static string PlayGames_1 = "YOUR_ACHIEVEMENT_A";
	public static string PlayGames_5 = "YOUR_ACHIEVEMENT_B";
	public static string PlayGames_20 = "YOUR_ACHIEVEMENT_C";
	
	public static string WinGames_1 = "YOUR_ACHIEVEMENT_D";
	public static string WinGames_5 = "YOUR_ACHIEVEMENT_E";		
	
	public static string LostGames_1 = "YOUR_ACHIEVEMENT_F";
	public static string LostGames_5 = "YOUR_ACHIEVEMENT_G";
	public static string LostGames_20 = "YOUR_ACHIEVEMENT_H";
	public static string LostGames_50 = "YOUR_ACHIEVEMENT_I";
	public static string LostGames_100 = "YOUR_ACHIEVEMENT_J";

	public static string GetLeaderboardByLevel(int level)
	{
		switch (level) 
		{
		case 1:
			return Leaderboard_1;
		case 2:
			return Leaderboard_2;
		default:
			return string.Empty;
		}
	}
}
