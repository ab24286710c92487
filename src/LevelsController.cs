/*
 * Runs one gameplay level. Awake activates the level saved as current, places the player and shows
 * only the first wave. A once-a-second Invoke chain then counts time down or up and lowers the
 * star rating. checkIsLevelComplete advances waves as enemies fall. The level ends by showing a
 * complete or failed panel after a short delay, and progress is saved only on completion. The
 * static isGameOver and isLevelComplete flags stop the timers.
 */
using UnityEngine;

public class LevelsController : MonoBehaviour {

	[HideInInspector]
	public int levelsWave;

	[HideInInspector]
	public int wavesEnemy;


	[HideInInspector]
	public int levelsFriendly;

	[HideInInspector]
	public int levelsTime;

	[HideInInspector]
	public int levelsMin3StarTime;

	[HideInInspector]
	public int levelsMin2StarTime;
	[HideInInspector]
	public int levelsBullet;

	[HideInInspector]
	public int levelsHeadshot;

	[HideInInspector]
	public int levelsReward;

	[HideInInspector]
	public int levelsStar=3;

	[HideInInspector]
	public Level currentLevel;

	public bool isClearPlayerPrefs;

	public static LevelsController instence=null;
	public GameObject[] levels;
	public UIController _UIController;
	public GameObject ourPlayer;
	public static bool isGameOver;
	public static bool isLevelComplete;
	public PlayerWeapons player;

	void Awake () 
	{
		// Static handle for other scripts. It is set in Awake, so it is ready before any Start
		// runs.
		instence = gameObject.GetComponent<LevelsController> ();
		// Prefs are cleared before any saved value is read below, so the gun and level come from
		// PrefsManager with no saved data.
		if (isClearPlayerPrefs)
			PlayerPrefs.DeleteAll ();
		player.firstWeapon=PrefsManager.getSelectedGun();
		for (int i = 0; i < levels.Length; i++) 
		{
			levels [i].SetActive (false);	
		}
		// The saved level index must lie within levels, or this indexing throws.
		levels [PrefsManager.getCurrentLevel ()].SetActive (true);
		currentLevel=levels[PrefsManager.getCurrentLevel()].GetComponent<Level>();
		levelsWave = 0;
		levelsStar = 3;
		// The enemy count is tracked per wave, while the friendly count is summed over all waves.
		wavesEnemy = currentLevel.levelsWave [levelsWave].levelsEnemy;
		for (int i = 0; i < currentLevel.levelsWave.Length; i++) {
			levelsFriendly += (currentLevel.levelsWave [i].levelsFriendly);
		}
		levelsTime=currentLevel.levelTime;
		levelsMin3StarTime = currentLevel.time3Star;
		levelsMin2StarTime = currentLevel.time2Star;
		levelsReward=currentLevel.cashFor1Star;
		ourPlayer.transform.position=currentLevel.playerStartPosition.position;
		ourPlayer.transform.rotation=currentLevel.playerStartPosition.rotation;
		// All waves are hidden and only the first is shown; checkIsLevelComplete turns on the
		// later ones.
		for (int i = 0; i < currentLevel.levelsWave.Length; i++) {
			currentLevel.levelsWave [i].waveParent.SetActive (false);
		}
		currentLevel.levelsWave [levelsWave].waveParent.SetActive (true);
	}

	void OnEnable()
	{
		// Static flags keep their values across scene loads, so they are reset whenever the
		// controller is enabled.
		isGameOver = false;
		isLevelComplete = false;
	}
	void Start () 
	{
		// The first timer tick comes one second after Start.
		if (currentLevel.mode == LevelMode.TimeTrial)
			Invoke ("levelsCountDownTime", 1.0f);
		else
			Invoke ("CountLevelsTime", 1.0f);
	}
	public void levelsCountDownTime()
	{
		if (levelsStar <= 0) {
			LevelFaild ();
			return;
		}
		if (levelsTime > 0 && !isLevelComplete && !isGameOver) 
		{
			// Countdown stars: when the remaining time equals the 3-star threshold, the rating
			// drops by one; at the 2-star threshold it becomes 1. For example, starting at 60 with
			// thresholds 40 and 20 gives 3 stars until 40 remain, then 2, then 1 from 20.
			if (levelsTime == levelsMin3StarTime) {
				levelsStar--;
			} else if (levelsTime == levelsMin2StarTime) {
				levelsStar = 1;
			}
			levelsTime--;
			Invoke ("levelsCountDownTime", 1.0f);
		} 
		else if(levelsTime<=0 &&  !isLevelComplete && !isGameOver)
		{
			// Running out of time fails the level unless it already ended.
			LevelFaild ();
		}
	}


	public void CountLevelsTime()
	{
		if ( !isLevelComplete && !isGameOver)
		{
			// In count-up mode the same thresholds are compared with elapsed seconds. The chain
			// stops once either end flag is set.
			if (levelsTime == levelsMin3StarTime) {
				levelsStar--;
			} else if (levelsTime == levelsMin2StarTime) {
				levelsStar = 1;
			}
			levelsTime++;
			Invoke ("CountLevelsTime", 1.0f);
		}
	}

	public void checkIsLevelComplete()
	{
		// Acts only once the current wave's enemy count has reached zero.
		if (wavesEnemy <= 0) {
			levelsWave++;
			if (levelsWave == currentLevel.levelsWave.Length) {
				// After the last wave, the level passes only if recorded head shots reach
				// headShotCount. For example, a target of 5 with 4 recorded fails.
				if ((currentLevel.headShotCount - levelsHeadshot) <= 0) {
					LevelComplete ();
				} else {
					LevelFaild ();
				}
			} else {
				currentLevel.levelsWave [levelsWave].waveParent.SetActive (true);
				wavesEnemy = currentLevel.levelsWave [levelsWave].levelsEnemy;
			}
		}
	}
	void LevelComplete()
	{
		isLevelComplete = true;
		// The panel appears after 1.5 s on completion and 0.5 s on failure.
		Invoke ("setLevelComplete", 1.5f);
	}

	void setLevelComplete()
	{
		int level = PrefsManager.getCurrentLevel ();
		// In time trial, the time taken is start minus remaining, for example 90 - 35 = 55
		// seconds. Free time uses the elapsed count directly.
		int time = currentLevel.mode == LevelMode.TimeTrial ? currentLevel.levelTime - levelsTime : levelsTime;
		// Stars and best time are overwritten only when improved, but the first completion always
		// stores its time.
		if (levelsStar > PrefsManager.getLevelsStars (level))
			PrefsManager.setLevelsStars (level, levelsStar);
		if (PrefsManager.getLevelCompleteStatus (level) != PrefsManager.completed || time < PrefsManager.getLevelBestTime (level))
			PrefsManager.setLevelBestTime (level, time);
		PrefsManager.setLevelCompleteStatus (level, PrefsManager.completed);
		// Unlocks the next level only when one exists.
		if (level + 1 < levels.Length)
			PrefsManager.setCurrentLevelStatus (level + 1, PrefsManager.unLocked);
		_UIController.levelCompletePanel.SetActive (true);
	}

	public void LevelFaild()
	{
		isGameOver = true;
		Invoke ("setLevelFaild", 0.5f);
	}

	void setLevelFaild()
	{
		_UIController.gameOverPanel.SetActive (true);
	}
}
