/*
 * Button handlers for a pause or menu panel that control game speed and scene changes. Pausing
 * shows the panel and sets Time.timeScale to 0. Every other handler except quit sets it back to 1
 * before acting, so a newly loaded scene does not start frozen. Scene changes go through the
 * Loading component on loading when one is found, passing 0.8, and otherwise load the scene
 * directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Popup : MonoBehaviour
{
	public GameObject loading;
	
	public Popup()
	{}
	
	
	public void buttonClose()
	{
	  Time.timeScale = 1.0f;
	  this.gameObject.SetActive(false); 
	}
   
	public void buttonExitGame()
	{
      Application.Quit();
	}

	public void buttonHome()
	{
		Time.timeScale = 1.0f;
		if(loading && loading.GetComponent<Loading>())
		loading.GetComponent<Loading>().LoadLevel(1,0.8f);
		else 
		SceneManager.LoadScene(1);
	}
   
   
	   
	public void buttonChangeScene(int sceneNumber)
	{
		Time.timeScale = 1.0f;
		if(loading && loading.GetComponent<Loading>())
		loading.GetComponent<Loading>().LoadLevel(sceneNumber,0.8f);
		else 
		SceneManager.LoadScene(sceneNumber);
		
	}
	
	public void buttonChangeScene(string SceneName)
	{
		Time.timeScale = 1.0f;
		if(loading && loading.GetComponent<Loading>())
			loading.GetComponent<Loading>().LoadLevel(SceneName,0.8f);
		else 
			SceneManager.LoadScene(SceneName);
	}
        
	public void buttonGamePause()
	{
		this.gameObject.SetActive(true); 
		Time.timeScale = 0.0f;
	}

	public void ButtonGameUnPause()
	{
		this.gameObject.SetActive(false);
		Time.timeScale = 1.0f;

	}

	public void ButtonRestart()
	{
		Time.timeScale = 1.0f;
		// Reloads the active scene by its name, so the current level starts over.
		if(loading && loading.GetComponent<Loading>())
			loading.GetComponent<Loading>().LoadLevel(SceneManager.GetActiveScene().name,0.8f);
		else 
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	
}
