/*
 * Shows its own object as a loading screen, waits the given seconds in a coroutine, then starts an
 * asynchronous load of the scene by name or by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Loading : MonoBehaviour {

	public void LoadLevel(string sceneName, float seconds)
	{
		gameObject.SetActive (true);
		StartCoroutine (LoadAfter (seconds, () => SceneManager.LoadSceneAsync (sceneName)));
	}

	public void LoadLevel(int sceneIndex, float seconds)
	{
		gameObject.SetActive (true);
		StartCoroutine (LoadAfter (seconds, () => SceneManager.LoadSceneAsync (sceneIndex)));
	}

	IEnumerator LoadAfter(float seconds, System.Action load)
	{
		yield return new WaitForSeconds (seconds);
		load ();
	}
}
