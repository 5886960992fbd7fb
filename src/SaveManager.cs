/*
 * Stores game counters in PlayerPrefs: wins and losses per level, won and lost totals, total games
 * played, and collected coins. Recording a per-level result also updates the totals, so one
 * AddWonGamesByLevel call raises the level count, the won total and the played total. A key that
 * was never written reads as 0.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour
{
	/// <summary>
	/// Per-level keys end with the level number, e.g. level 2 losses are stored under
	/// LOSTGAME_LVL_2.
	/// </summary>
	string LostGameByLevel = "LOSTGAME_LVL_";
	string WonGameByLevel = "WINGAME_LVL_";

	void Start ()
	{
		Global.save = this;
	}

	void AddPlayedGames ()
	{
		int p = PlayerPrefs.GetInt ("PlayedGames", 0) + 1;
		PlayerPrefs.SetInt ("PlayedGames", p);
	}

	public int GetTotalGames ()
	{
		return PlayerPrefs.GetInt ("PlayedGames", 0);
	}

	public void AddTotalWon ()
	{
		int p = GetTotalWon () + 1;
		PlayerPrefs.SetInt ("TotalWon", p);
		AddPlayedGames ();
	}

	public int GetTotalWon ()
	{
		return PlayerPrefs.GetInt ("TotalWon", 0);
	}

	public int GetWonGamesByLevel (int level)
	{
		return PlayerPrefs.GetInt (WonGameByLevel + level, 0);
	}

	public void AddWonGamesByLevel (int level)
	{
		int n = GetWonGamesByLevel (level) + 1;
		PlayerPrefs.SetInt (WonGameByLevel + level, n);
		AddTotalWon ();
	}

	public void AddTotalLost ()
	{
		int p = GetTotalLost () + 1;
		PlayerPrefs.SetInt ("TotalLost", p);
		AddPlayedGames ();
	}

	public int GetTotalLost ()
	{
		return PlayerPrefs.GetInt ("TotalLost", 0);
	}

	public int GetLostGamesByLevel (int level)
	{
		return PlayerPrefs.GetInt (LostGameByLevel + level, 0);
	}

	public void AddLostGamesByLevel (int level)
	{
		int n = GetLostGamesByLevel (level) + 1;
		PlayerPrefs.SetInt (LostGameByLevel + level, n);
		AddTotalLost ();
	}
	
	/// <summary>
	/// Adds nb to the stored coin total; the default adds one coin.
	/// </summary>
	public void AddCoins (int nb = 1)
	{
		int n = GetCoins () + nb;
		PlayerPrefs.SetInt ("Coins", n);
	}
	
	public int GetCoins ()
	{
		return PlayerPrefs.GetInt ("Coins", 0);
	}
}
