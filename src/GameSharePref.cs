using UnityEngine;

public class GameSharePref {

	public static void SetTier(int star){
		PlayerPrefs.SetInt("star", star);
	}
    public static int GetTier()
    {
		return PlayerPrefs.GetInt("star");
	}
    /// <summary>
    /// Clearing resets the tier to 1 rather than deleting the key, so afterwards GetTier returns 1,
    /// not 0.
    /// </summary>
    public static void ClearTier()
    {
        SetTier(1);
    }
    //Lay trang thai firs game
    public static bool IsFirst(){
		// The key defaults to 0 until SetFirst writes 1, so this is true only before the first
		// SetFirst call.
		return PlayerPrefs.GetInt("first") == 0;
	}

	//Set trang thai von choi
	public static void SetFirst(){
		PlayerPrefs.SetInt("first", 1);
	}

	//Luu level
	//Chon level
	public static void SetCurrentLevel(int level){
		// Levels above 35 are ignored, which leaves the previously saved level in place.
		if(level > 35){
			return;
		}
		PlayerPrefs.SetInt("current_level", level);
	}
    //Lay level
    public static int GetCurrentLevel(){
		return PlayerPrefs.GetInt("current_level");
	}

	//Luu thang diem cao
	public static void SetHighScore(int level, int score)
    {
        // A level with no saved score reads as 0, so the first positive score is always stored.
        int highScore = PlayerPrefs.GetInt("highscore" + level);
		if(score > highScore){
			PlayerPrefs.SetInt("highscore" + level, score);
		}
	}
    public static int GetHighScore(int level)
    {
        return PlayerPrefs.GetInt("highscore" + level);
	}


	//Luu max level ma nguoi choi da choi dc
	public static void SetMaxLevel(){		
		int h = PlayerPrefs.GetInt("max_level") + 1;
		PlayerPrefs.SetInt("max_level", h);
	}
	
	public static void Passlevel(int currentLevel)
    {
        // Max level advances only when the level just cleared is the furthest one reached, and it
        // stops at 35; replaying an earlier level never unlocks a new one.
        if (currentLevel == GetMaxLevel() && GetMaxLevel() < 35)
        {
            SetMaxLevel();
        }
    }
    public static int GetMaxLevel()
    {
        return PlayerPrefs.GetInt("max_level");
    }
}
