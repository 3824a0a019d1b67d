/*
 * Static game-wide flags and counters that persist across scene loads. Reset clears the run flags
 * and coins but leaves mode, timer, cash and level number.
 */
using UnityEngine;

static public class GameConstants 
{
    static public bool isGameOver ;
	static public bool isGamePaused;
	static public bool isMissionFailed;
	static public bool isCrashed ;
	static public bool isShowingObjective ;
	static public int totalCoins  ;
	static public GameMode CurrentGameMode = GameMode.CareerMode;
	static public int ss = 20;
	static public int mm;
	static public int totalLevels = 10;
	static public int totalCash = 0;
	static public int levelNo =0;
	static public bool purchasingWeapon = false;
	static public bool isAdsEnabled = true;
	
	/// <summary>
	/// True only when both PlayerPrefs keys hold 1, and a missing key reads as 0.
	/// </summary>
	public static bool isRestoreButtonDisabled()
	{
		return (PlayerPrefs.GetInt("removeads")==1  && PlayerPrefs.GetInt("unlocked") == 1);	
	}
	
	/// <summary>
	/// Writes the ad-removal key to disk at once, then clears the in-memory flag.
	/// </summary>
	public static void DisableAds()
	{
		PlayerPrefs.SetInt("removeads",1);
		PlayerPrefs.Save ();
		isAdsEnabled=false;
	}
	
	public static void Reset()
	{
		GameConstants.isGameOver = false;
		GameConstants.isCrashed = false;
		GameConstants.isGamePaused = false;
		GameConstants.isMissionFailed = false;
		GameConstants.totalCoins = 0;
	}
}
