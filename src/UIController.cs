/*
 * Only holds the level-complete and game-over panel objects; no behaviour.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

	public GameObject levelCompletePanel;
	public GameObject gameOverPanel;
}
