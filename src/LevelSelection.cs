/*
 * Drives one level-select button from saved progress. Locked levels show a lock and cannot be
 * clicked. Unlocked, completed levels show their best time and earned stars, and unfinished ones
 * show "--:--". Clicking saves the level as current and loads the Gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour{
	
	public int levelNo;
	public Text levelTxt;
	public GameObject levelLock;
	public GameObject starPanel;
	public GameObject[] star;
	public Text levelTimeText;

	[HideInInspector]
	public Button levelButton;

	void Awake()
	{
		// Awake runs before OnEnable, so the Button is already fetched when OnEnable reads it.
		levelButton = gameObject.GetComponent<Button> ();
	}

	void OnEnable()
	{
		// This runs on every enable, so the button reflects progress saved since the menu was last
		// shown. Any status other than unLocked counts as locked.
		if (PrefsManager.getCurrentLevelStatus (levelNo) != PrefsManager.unLocked) {
			levelLock.SetActive (true);
			levelButton.interactable = false;
		} else {
			levelLock.SetActive (false);
			levelButton.interactable = true;
			if (PrefsManager.getLevelCompleteStatus (levelNo) == PrefsManager.completed) {
				levelTimeText.text = PrefsManager.getLevelBestTime (levelNo) + " sec";
				starPanel.SetActive (true);
				// All stars are hidden first, then the first N are shown, where N is the saved
				// star count. For 2 stars, star[0] and star[1] show and the rest stay off.
				for (int i = 0; i < star.Length; i++) {
					star [i].SetActive (false);
				}
				for (int i = 0; i < PrefsManager.getLevelsStars (levelNo); i++) {
					star [i].SetActive (true);
				}
			} else {
				for (int i = 0; i < star.Length; i++) {
					star [i].SetActive (false);
				}
				levelTimeText.text = "--:--";
			}
		}
	}
	void Start()
	{
		// levelNo is zero-based, so level 0 is labelled "1".
		levelTxt.text = (levelNo+1) + string.Empty;
		if (PrefsManager.getCurrentLevelStatus (levelNo) != PrefsManager.unLocked) {
			levelLock.SetActive (true);
			levelButton.interactable = false;
		} else {
			levelLock.SetActive (false);
			levelButton.interactable = true;
			if (PrefsManager.getLevelCompleteStatus (levelNo) == PrefsManager.completed) {
				levelTimeText.text = PrefsManager.getLevelBestTime (levelNo) + " sec";
				starPanel.SetActive (true);
				for (int i = 0; i < star.Length; i++) {
					star [i].SetActive (false);
				}
				for (int i = 0; i < PrefsManager.getLevelsStars (levelNo); i++) {
					star [i].SetActive (true);
				}
			} else {
				for (int i = 0; i < star.Length; i++) {
					star [i].SetActive (false);
				}
				levelTimeText.text = "--:--";
			}
		}
	}

	public void loadLevel()
	{
		// The Gameplay scene reads this stored index to choose which level object to activate.
		PrefsManager.setCurrentLevel (levelNo);
		SceneManager.LoadSceneAsync ("Gameplay");
	}
}
