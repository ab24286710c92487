/*
 * Main menu buttons. Play loads Gameplay through the Loading component. Exit opens a quit dialog,
 * where Yes closes the app and No hides it. Other buttons open store or policy pages or the reset
 * popup.
 */
using UnityEngine;

public class MainUIController : MonoBehaviour
{
	public GameObject loading; 
	public GameObject quitDialog;
	public GameObject popupResetGame;

	void Awake()
	{
		// The menu runs at normal speed whatever time scale the previous scene left set.
		Time.timeScale = 1.0f;
	}
	public void OnClickPlay()
	{
		loading.GetComponent<Loading>().LoadLevel("Gameplay",0.8f);
	
	}
	public void OnClickExit()
	{
		quitDialog.SetActive(true);
		AddsManager.Instance.Exit ();
	}

	public void OnClickYes()
	{
		Application.Quit ();
	}

	public void OnClickNo()
	{
		quitDialog.SetActive (false);
	}
	public void objectDeactive(GameObject dialog)
	{
		dialog.SetActive (false);
	}
	public void OnRateUs()
	{
		// The store page address is built from this app's own identifier.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	public void OnMoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void OnClickPrivacyPolicy()
	{
		Application.OpenURL ("https://www.facebook.com/notes/example-studio/privacy-policy/1822616231315205");
	}
	public void OnClickNewGame()
	{
		popupResetGame.SetActive (true);
	}
}
