/*
 * Reads and writes PlayerPrefs integers for the current level and, per level number, its lock
 * status, completion, best time and stars. Each per-level key is a fixed prefix with the level
 * number appended, so level 3's stars sit under LevelStars3.
 */
using UnityEngine;

public static class PrefsManager {

	/// <summary>
	/// Both flags equal 1; an unset status reads back as 0, which matches neither.
	/// </summary>
	public const int unLocked = 1;
	public const int completed = 1;

	public static int getCurrentLevel()
	{
		return PlayerPrefs.GetInt ("CurrentLevel");
	}

	public static void setCurrentLevel(int level)
	{
		PlayerPrefs.SetInt ("CurrentLevel", level);
	}

	// The first level is open from the start.
	public static int getCurrentLevelStatus(int level)
	{
		return PlayerPrefs.GetInt ("LevelStatus" + level, level == 0 ? unLocked : 0);
	}

	public static void setCurrentLevelStatus(int level, int status)
	{
		PlayerPrefs.SetInt ("LevelStatus" + level, status);
	}

	public static int getLevelCompleteStatus(int level)
	{
		return PlayerPrefs.GetInt ("LevelComplete" + level);
	}

	public static void setLevelCompleteStatus(int level, int status)
	{
		PlayerPrefs.SetInt ("LevelComplete" + level, status);
	}

	public static int getLevelBestTime(int level)
	{
		return PlayerPrefs.GetInt ("LevelBestTime" + level);
	}

	public static void setLevelBestTime(int level, int time)
	{
		PlayerPrefs.SetInt ("LevelBestTime" + level, time);
	}

	public static int getLevelsStars(int level)
	{
		return PlayerPrefs.GetInt ("LevelStars" + level);
	}

	public static void setLevelsStars(int level, int stars)
	{
		PlayerPrefs.SetInt ("LevelStars" + level, stars);
	}

	public static int getSelectedGun()
	{
		return PlayerPrefs.GetInt ("SelectedGun");
	}
}
